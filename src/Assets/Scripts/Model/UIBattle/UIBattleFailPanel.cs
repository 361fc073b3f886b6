/*
 * Battle-defeat panel. Four buttons each store a destination index from 1 to 4 in
 * HBackMainCityMgr.failGoto and then try to close the panel. Closing is blocked until a 2000 timer
 * fires after each show, and once allowed, closing also exits the battle.
 */
using battle;
using UnityEngine;
using UIFramework;

/// <summary>
/// 战斗失败面板
/// </summary>
public class UIBattleFailLogic : UIBaseLogic<UIBattleFailPanel>
{
    protected override void InitPanel()
    {
    }
}

public class UIBattleFailPanel : UIBasePanel
{
    private bool isCanClose;

	protected override void InitPanelProperty ()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
    }

    protected override void OnBindPanelElements()
    {
        MyEventListener.Get(transform.Find("Ascen/Grid/Poit_1").gameObject).onClick = delegate { FailClick(1); };
        MyEventListener.Get(transform.Find("Ascen/Grid/Poit_2").gameObject).onClick = delegate { FailClick(2); };
        MyEventListener.Get(transform.Find("Ascen/Grid/Poit_3").gameObject).onClick = delegate { FailClick(3); };
        MyEventListener.Get(transform.Find("Ascen/Grid/Poit_4").gameObject).onClick = delegate { FailClick(4); };
    }

    /// <summary>
    /// The index is stored even while closing is still blocked. An early press therefore picks a
    /// destination without leaving, and the last press before the exit wins.
    /// </summary>
    private void FailClick(int index)
    {
        HBackMainCityMgr.instance.failGoto = index;

        BgClickEvent();
    }

    protected override void OnShowPanel()
    {
        isCanClose = false;
        // The flag is reset on every show, so the delay restarts each time the panel opens.
        TimerBaseManager<TimerManager>.instance.DoOnce(2000, delegate {
            isCanClose = true;
        }, false, new object[0]);
    }

    public override void BgClickEvent()
    {
        if (!isCanClose) {
            return;
        }
        base.BgClickEvent();
        HBattleExitUtil.ExitBattle();
    }
}
