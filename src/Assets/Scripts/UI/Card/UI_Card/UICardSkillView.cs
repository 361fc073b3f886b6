/*
 * Skill tab of the card panel. It keeps a pool of UICardSkillItem rows under the grid: rows are
 * added when a card has more skills, and extra rows are hidden. It also shows the player's skill
 * point count and a buy button.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardSkillView : UICardBaseView
{
	public UIEventListener.VoidDelegate OnBuySkillPoint;

	public UILabel labelHave;
	public UIGrid grid;
	private UIScrollView scrollView;
	private GameObject Btncongzhi;

	private GameObject partSkillPrefab;
	public List<UICardSkillItem> itemList = new List<UICardSkillItem>();

	public UICardSkillView(UICardPanel mCardPanel, GameObject mGo)
		: base(mCardPanel, mGo)
	{
	}

	protected override void OnBindPanelElements()
	{
		labelHave = go.transform.Find("PointBuy/Labelhave").GetComponent<UILabel>();
		grid = go.transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
		scrollView = go.FindChildComponent<UIScrollView>("Scroll View");
        Btncongzhi = GameObjectUtil.FindChild(go, "PointBuy/Btncongzhi");
		// This runs during binding, so labelHave and Btncongzhi must already be found above it.
		UpdateSkillPoint();
	}

	public void AddDelegate()
	{
		// Copies the value OnBuySkillPoint has now, so it must be set before this is called.
		MyEventListener.Get(Btncongzhi).onClick = OnBuySkillPoint;
	}

	protected override void UpdateData(bool wantReset)
	{
		var skills = cardVo.skillList;
		// Only the missing rows are created; rows are never removed. Example: 4 rows and a card
		// with 3 skills leaves row 3 hidden.
		for (int i = itemList.Count; i < skills.Count; i++)
			CreateSkillItem();
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].go.SetActive(i < skills.Count);
			if (i < skills.Count)
				itemList[i].UpdateItem(skills[i], cardVo);
		}
		grid.repositionNow = true;
		// wantReset scrolls the list back to the top.
		if (wantReset)
			ScrollViewUtil.ResetPositionToTop(scrollView);
	}

	private void CreateSkillItem()
	{
		if (partSkillPrefab == null)
			partSkillPrefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_Skill");
		GameObject newSkill = GameObjectUtil.AddChild(grid.gameObject, partSkillPrefab);
		// The count before Add becomes the row index used in its button names.
		itemList.Add(new UICardSkillItem(newSkill,itemList.Count));
	}

	public void UpdateSkillPoint()
	{
		// The skill point count is read from the bag item whose id is MoneyType.SkillPoint and
		// written back into the player data.
		PlayerData.playerVo.skillPoint = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.SkillPoint);
        // The max-text key is used once the count reaches card_skill_point_max.
        labelHave.text = Language.text(PlayerData.playerVo.skillPoint >= WorldRule.card_skill_point_max ? "ui_card_SkillPoint_Max" : "ui_card_SkillPoint",
                                        PlayerData.playerVo.skillPoint.ToString(), WorldRule.card_skill_point_max);
		// The buy button is shown only at zero points or fewer.
		Btncongzhi.SetActive(PlayerData.playerVo.skillPoint <= 0);
	}

	public override void Dispose()
	{
		base.Dispose();
		if(itemList != null)
			itemList.ForEach(item => { item.Dispose(); });
		partSkillPrefab = null;
	}
}
