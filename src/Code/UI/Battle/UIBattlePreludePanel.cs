/*
 * Shows the current copy's chapter and section titles. After three seconds it hides itself and
 * tells the battle process manager to play the plot map load, so this intro always hands off to
 * that step.
 */
using UIFramework;
using battle;

public class UIBattlePreludePanel : UIBasePanel
{
    private UILabel ChapterLabel;
    private UILabel SectionLabel;
    
    public UIBattlePreludePanel()
    {
        
    }
    
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        ChapterLabel = transform.Find("ChapterLabel").GetComponent<UILabel>();
        SectionLabel = transform.Find("SectionLabel").GetComponent<UILabel>();
    }

    protected override void OnShowPanel()
    {
        var copyInfo = HBattleDataMgr.instance.mapInfo.copyCfg;
        ChapterLabel.text = TextUtil.NumToChapter(copyInfo.chapter) + "    " + copyInfo.chapterName;
        SectionLabel.text = TextUtil.NumToSection(copyInfo.section) + "    " + copyInfo.sectionName;
        // A 3000 ms one-shot timer; inside the callback, Hide runs before PlayPlotMapLoad.
        TimerBaseManager<TimerManager>.instance.DoOnce(3000, new Handler(() =>
        {
            Hide();
            HBattleProcessMgr.instance.PlayPlotMapLoad();
        }), false);
    }
}
