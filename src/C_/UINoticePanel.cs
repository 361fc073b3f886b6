/*
 * Scrolls one notice message across a top-bar strip, repeating it a set number of times before
 * handing control back to UINoticeMgr.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// UINotice界面
/// </summary>
public class UINoticePanel : UIBasePanel
{
    UILabel Text;
    TweenPosition TP_Text;

    UIChatSVo data;

    int loopTimes;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.TopBar;
    }

    protected override void OnBindPanelElements()
    {
        var t = transform.Find("Border/Panel/Label");
        Text = t.GetComponent<UILabel>();
        TP_Text = t.GetComponent<TweenPosition>();
        TP_Text.AddOnFinished(delegate()
        {
            // Each finished pass uses up one loop; at zero or below the manager is told to show
            // the next message, so a loopTime of 0 still plays once.
            loopTimes--;
            if (loopTimes <= 0)
            {
                PureSingleton<UINoticeMgr>.instance.DoNext();
            }
            else
            {
                TP_Text.ResetToBeginning();
                TP_Text.PlayForward();
            }
        });
    }

    public override void InitData(PanelData panelData)
    {
        data = panelData.data as UIChatSVo;
        loopTimes = data.notice == null ? 1 : data.notice.loopTime;
        Text.text = data.notice == null ? data.content : data.LanguageContent;
        TP_Text.from = Vector3.right * 235;
        // The label starts 235 units right and ends past the left edge by its own width; travel is
        // 470 + width at 100 units per second, e.g. width 130 gives 600 units in 6 seconds.
        TP_Text.to = Vector3.left * (235 + Text.width);
        TP_Text.duration = (470 + Text.width) / 100f;
        TP_Text.ResetToBeginning();
        TP_Text.PlayForward();
    }
}
