/*
 * Drives one sweep slot of the mining project panel. The constructor binds child widgets and click
 * handlers, given the owning panel and the slot's position. The panel then calls one of the two
 * UpdateData overloads. The int overload is for a slot with no running sweep and shows either the
 * start button or the unlock control. The SweepVo overload is for a running sweep and shows its
 * icon plus either a countdown or a collect button. The countdown ticks through TSetTime on the
 * shared TimerManager once per second until it reaches zero.
 */
using UnityEngine;

public class UIMiningProjectItem
{
    private int id;
    /// <summary>
    /// Seconds left before the shown sweep finishes. It is set when a sweep is shown and lowered by
    /// one on each timer tick.
    /// </summary>
    private int diff;
    private GameObject ProjIconGO;
    private UISprite ProjIcon;
    private UILabel ProjnameLabel;
    private GameObject CompleteBtn;
    private GameObject NewBtn;
    private GameObject TimeLabelGO;
    private UILabel TimeLabel;
    private GameObject Unlock;
    /// <summary>
    /// The sweep currently shown. It stays null until the SweepVo overload runs, and the collect
    /// handler does nothing while it is null.
    /// </summary>
    internal UIMiningNetVo.SweepVo data;

    public UIMiningProjectItem(GameObject go, UIMiningProjectPanel parent, int index)
    {
        ProjIconGO = GameObjectUtil.FindChild(go, "ProjIcon");
        ProjIcon = ProjIconGO.GetComponent<UISprite>();
        ProjnameLabel = GameObjectUtil.FindChildComponent<UILabel>(ProjIconGO, "ProjnameLabel");
        CompleteBtn = GameObjectUtil.FindChild(go, "CompleteBtn");
        // The start button's name embeds the slot index. For example, index 1 looks for
        // "Guide_MiningProject_Project1NewBtn".
        NewBtn = GameObjectUtil.FindChild(go, string.Format("Guide_MiningProject_Project{0}NewBtn", index));
        TimeLabelGO = GameObjectUtil.FindChild(go, "TimeLabel");
        TimeLabel = TimeLabelGO.GetComponent<UILabel>();
        Transform unlock = GameObjectUtil.FindChildTrans(go, "Unlock");
        // The unlock control is optional. Slots without an "Unlock" child leave Unlock null, which
        // is why every later use checks it first.
        if (unlock)
        {
            Unlock = unlock.gameObject;
            MyEventListener.Get(GameObjectUtil.FindChildGO(unlock, "Guide_UnlockProject02")).onClick = delegate (GameObject g)
            {
                // The price depends on how many sweeps are already open. With exactly one open,
                // the second-sweep diamond cost applies; with any other count, the third-sweep
                // cost applies.
                var cost = PureSingleton<UIMiningDataMgr>.instance.hasOpenedSweeps.Count==1?WorldRule.mining_buy_sweep2_cost_diamond: WorldRule.mining_buy_sweep3_cost_diamond;
                UIDialog.ShowTwoBtn(Language.text("ui_mining_buySweepTips", cost), delegate ()
                {
                    if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cost))
                        UIMiningRequest.BuySweep();
                }, null);
            };
        }
        MyEventListener.Get(CompleteBtn).onClick = delegate (GameObject g)
        {
            if (data == null) return;
            // Marks this item on the panel as the one whose reward request is pending.
            parent.SendingItem = this;
            UIMiningRequest.GetSweepReward(data.index);
            UIWaiting.Show();
        };
        MyEventListener.Get(NewBtn).onClick = delegate (GameObject g)
        {
            parent.NewProject.ShowView(id);
        };
    }

    public void UpdateData(int id)
    {
        this.id = id;

        // Ids in hasOpenedSweeps are slots already bought. Those slots show the start button, and
        // all others show the unlock control.
        if (PureSingleton<UIMiningDataMgr>.instance.hasOpenedSweeps.Contains(id))
        {
            if (Unlock) Unlock.SetActive(false);
            NewBtn.SetActive(true);
        }
        else
        {
            if (Unlock) Unlock.SetActive(true);
            NewBtn.SetActive(false);
        }
        ProjIconGO.SetActive(false);
        CompleteBtn.SetActive(false);
        TimeLabelGO.SetActive(false);
    }

    public void UpdateData(UIMiningNetVo.SweepVo vo)
    {
        if (Unlock) Unlock.SetActive(false);
        // Removes any countdown left from an earlier call, so refreshing the same item does not
        // stack a second once-per-second loop.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
        this.data = vo;
        this.id = vo.index;
        MiningSweepCfg cfg = MiningSweepCfgHelper.instance.GetCfg(vo.baseId);
        NewBtn.SetActive(false);

        ProjIconGO.SetActive(true);
        ProjIcon.spriteName = UIMiningUtil.GetProjectTexture(cfg.deep);
        ProjnameLabel.text = UIMiningUtil.GetDeepName(cfg.deep);
        // diff is the time left until finishTime. At zero or below, the sweep is done and the
        // collect button shows at once, with no loop started.
        var diff = TimerUtils.timeDifferenceInt(vo.finishTime);
        CompleteBtn.SetActive(diff <= 0);
        TimeLabelGO.SetActive(diff > 0);
        if (diff > 0)
        {
            this.diff = diff;
            TimeLabel.text = TimerUtils.toTimeString(diff);
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, TSetTime);
        }
    }
    private void TSetTime()
    {
        diff--;
        TimeLabel.text = TimerUtils.toTimeString(diff);
        // On reaching zero, the loop removes itself and swaps the countdown for the collect
        // button.
        if (diff <= 0)
        {
            if(CompleteBtn == null)
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
                return;
            }
            else
            {
                CompleteBtn.SetActive(true);
                TimeLabelGO.SetActive(false);
                TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
            }
        }
    }
    void OnDestroy ()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TSetTime);
    }
}
