/*
 * Shows the map's goal text before a fight. It then starts the battle after two seconds on the
 * battle's scaled timer, or at once when the background is clicked.
 */
using UIFramework;
using battle;

public class UIReadyFightPanel : UIBasePanel
{
    private UILabel conditionLabel; 
    
    public UIReadyFightPanel()
    {
        
    }
    
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
    }

    protected override void OnBindPanelElements()
    {
        conditionLabel = transform.Find("FirstCondition/Condition").GetComponent<UILabel>();
    }

    protected override void OnShowPanel()
    {
        conditionLabel.text = HBattlePurposeMgr.instance.GetPurposeDes(HBattleDataMgr.instance.mapInfo.mapCfg);
        HBattleMap.scaleTimeMgr.DoOnce(2000, new Handler(StartBattle), false);
    }

    public override void BgClickEvent()
    {
        // The pending timer is removed first so StartBattle does not run a second time when the
        // two seconds run out.
        HBattleMap.scaleTimeMgr.RemoveHandler(new Handler(StartBattle));
        base.BgClickEvent();
        StartBattle();
    }

    private void StartBattle()
    {
        Hide();
        HBattleProcessMgr.instance.StartBattle();
    }

    protected override void OnHidePanel()
    {
        // Drops the pending start when the panel hides, so a hidden panel does not start the
        // battle later.
        HBattleMap.scaleTimeMgr.RemoveHandler(new Handler(StartBattle));
    }
}
