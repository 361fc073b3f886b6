/*
 * Shows up to three notice sections, filling one label per frame. OnShowPanel splits the
 * downloaded text, resets the slide-in position and the index, and starts the NextFrame chain.
 * Each NextFrame call fills label Log{i+1} and schedules itself for the next frame, stopping after
 * the third label. The confirm and toggle delegates are set by UILoginNoticeLogic and bound to the
 * controls in AddDelegate.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UIFramework;

public class UiLoginNoticePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnConfirmClick;
    public EventDelegate OnNoPromptToggle;
    public UIToggle noPromptToggle;

    /// <summary>
    /// The index of the next label to fill, running from 0 up to 3.
    /// </summary>
    int i = 0;

    string[] arrs;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        noPromptToggle = transform.Find("Toggle").GetComponent<UIToggle>();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick = OnConfirmClick;
        noPromptToggle.onChange.Add(OnNoPromptToggle);
    }

    protected override void OnShowPanel()
    {
        i = 0;

        // noticeData is split with the regular expression {-}, ignoring case. If there are fewer
        // than three pieces, the missing labels get empty text. Pieces after the third are not
        // shown.
        arrs = Regex.Split(PureSingleton<LoginNoticeMgr>.instance.noticeData, "{-}", RegexOptions.IgnoreCase);

        // The panel is moved to the TweenPosition's start point, so each show begins from the same
        // place.
        transform.localPosition = GetComponent<TweenPosition>().from;

        NextFrame();

        noPromptToggle.value = false;
    }

    private void NextFrame()
    {
        if (i < 3)
        {
            string log = string.Empty;
            if (i < arrs.Length)
            {
                log = arrs[i];
            }
            // A missing label object or UILabel component throws. The exception is logged, and the
            // chain continues with the next label.
            try
            {
                transform.Find("Scroll View/Log" + (i + 1)).GetComponent<UILabel>().text = log;
            }
            catch (System.Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
            // The callback is scheduled before i++, but it runs a frame later, so it already sees
            // the incremented index.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(NextFrame), false);
            i++;
        }
    }
}
