/*
 * First-level panel listing guild piece requests in a grid of six per row. It shows the guild's
 * give-count progress and the player's own request progress. When the player's request is still
 * cooling down, it runs a per-second countdown to the request's end time. OnShowPanel sends a
 * request for the player's own request info and then draws at once from the cached UIGuildDataMgr
 * data. The internal refresh methods can be called again when new data arrives.
 */
using UIFramework;
using UnityEngine;

public class UIGuildHeroGivePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnMine;
    UILabel JunNum;
    UILabel CoolingTime;
    UILabel NumLabel;
    GameObject CoolingTimeGO;
    LoopGrid<UIGuildHeroPieceItem> pieceGrid;
    /// <summary>
    /// Seconds left on the player's own request. SetTime sets it and each TSetTime tick decrements
    /// it.
    /// </summary>
    int timeDiff;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }
    protected override void OnBindPanelElements()
    {
        JunNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "JunNum");
        CoolingTimeGO = GameObjectUtil.FindChildGO(transform, "CoolingTime");
        CoolingTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "CoolingTime/Value");
        NumLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "PleaseBtn/NumLabel");
        pieceGrid = new LoopGrid<UIGuildHeroPieceItem>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Guild/PART_requestPiece", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        pieceGrid.SetGridMessage(145f, 165f, 6);
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "PleaseBtn")).onClick = OnMine;
    }

    protected override void OnShowPanel()
    {
        // The reply is not awaited, and the three calls below use whatever is cached now.
        UIGuildRequest.GetMyRequestGiveInfo();

        RefreshScroll();
        SetTime();
        SetJunTime();
    }
    internal void SetJunTime()
    {
        JunNum.text = UIGuildUtil.GetPieceJindu(PureSingleton<UIGuildDataMgr>.instance.guildData.giveCount,WorldRule.guild_max_give_count);
    }
    internal void RefreshScroll()
    {
        pieceGrid.ResetData(ListUtil.ToObjectList(PureSingleton<UIGuildDataMgr>.instance.requestList));
    }
    internal void SetTime()
    {
        // Any running countdown is removed first so that repeated SetTime calls never register
        // TSetTime twice. Two registrations would count down two seconds per tick.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
        if (PureSingleton<UIGuildDataMgr>.instance.myRequest != null)
        {
            NumLabel.text = UIGuildUtil.GetPieceJindu(PureSingleton<UIGuildDataMgr>.instance.myRequest.currNum, PureSingleton<UIGuildDataMgr>.instance.myRequest.requestNum);
            // A value of zero or less means the cooldown is over, so the countdown row is hidden
            // and no timer starts.
            timeDiff = TimerUtils.timeDifferenceInt(PureSingleton<UIGuildDataMgr>.instance.myRequest.endTime);
            bool show = timeDiff > 0;
            CoolingTimeGO.SetActive(show);
            if (show)
            {
                CoolingTime.text = TimerUtils.toTimeString(timeDiff);

                // The loop fires every 1000 ms, so each TSetTime call takes one second off
                // timeDiff.
                TimerBaseManager<TimerManager>.instance.DoLoop(1000, TSetTime);

            }
        }
        else
        {
            NumLabel.text = string.Empty;
            CoolingTimeGO.SetActive(false);
        }
    }
    private void TSetTime()
    {
        // Example: timeDiff 3 shows 2, then 1, then 0. At 0 the handler removes itself and the
        // label shows zero time.
        timeDiff--;
        CoolingTime.text = TimerUtils.toTimeString(timeDiff);
        if (timeDiff == 0)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
        }
        else if (timeDiff < 0)
        {
            // If timeDiff has already passed zero, the label is clamped to zero time instead of
            // showing a negative value.
            CoolingTime.text = TimerUtils.toTimeString(0);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
        }
    }
    protected override void OnHidePanel()
    {
        if (pieceGrid != null)
        {
            pieceGrid.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
