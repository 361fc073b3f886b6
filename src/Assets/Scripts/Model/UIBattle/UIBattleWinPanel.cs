/*
 * Battle-victory panel. It adds one experience card per AddCardExpVo in the result, then after
 * 2000 on the battle map's timer hides itself and opens the reward panel with the result's reward
 * and a true flag. Exiting the battle is left to that reward panel.
 */
using battle;
using UnityEngine;
using UIFramework;

public class UIBattleWinLogic : UIBaseLogic<UIBattleWinPanel>
{
    protected override void InitPanel()
    {
    }
}

/// <summary>
/// 战斗胜利面板
/// </summary>
public class UIBattleWinPanel : UIBasePanel
{
	private NormalBattleEndSVo resultVo;

	private UIGrid cardGrid;

	protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
	}

    protected override void OnBindPanelElements()
	{
		cardGrid = transform.Find ("ContainerCardEXP/Grid").GetComponent<UIGrid>();
	}

	public override void InitData (PanelData panelData)
	{
		// A direct cast: the data has to be a NormalBattleEndSVo, or the cast throws.
		resultVo = (NormalBattleEndSVo)panelData.data;
	}

	protected override void OnShowPanel()
	{
		HBattleMap.timeMgr.DoOnce (2000, delegate {
			Hide();
			MessageCenter.PostMessage (EMessage.Open_View, new object[]{EPanelID.BattleRecode, new PanelData(resultVo.myReward, true)});
		}, false, new object[0]);

		resultVo.cardList.ForEach (delegate(AddCardExpVo expVo) {
			PartCardExpItem cardItem = GetCardItem (cardGrid.gameObject);
			cardItem.UpdateItem (expVo);
		});
		cardGrid.repositionNow = true;
	}

	/// <summary>
	/// Static, so it is shared by every instance: loaded on first use and reused afterwards.
	/// </summary>
	private static GameObject partCardPrefab;
	private PartCardExpItem GetCardItem(GameObject parent)
	{
		// A null parent returns null without loading the prefab.
		if (parent == null)
		{
			return null;
		}

		if (partCardPrefab == null) {
			partCardPrefab = AssetMgr.LoadUIPrefab ("UI_Battle/PopUp/PART_Balance_Card");
		}
		GameObject child = GameObjectUtil.AddChild(parent, partCardPrefab);
		return new PartCardExpItem (child);
	}
}
