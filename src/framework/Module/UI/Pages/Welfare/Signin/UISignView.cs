/*
 * Shows the sign-in page. UpdateView builds 30 daily cells from today's sign id and date, loads
 * them into a LoopGrid and scrolls to the first one. UpdateJindu shows progress toward the
 * TotalSignCfg named by totalSignID. The get button claims the cumulative reward only once
 * totalSign reaches that config's count. Reward slots write SendingIndex before a make-up sign
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UISignView : UIWelfareBaseView, IDispose {
    /// <summary>
    /// Set by UISignRewardItem to the slot number 1 to 3 of the make-up sign being sent.
    /// </summary>
    internal int SendingIndex;

    private TotalSignCfg nowTotal;
    private UIWelfareTotalRewardView totalReward;
    private LoopGrid<UIDateSignItem> signGrid;

    public UISignView(GameObject go, UIWelfarePanel parent) : base(go, parent) { }

    public override void OnBindPanelElements() {
        totalReward = new UIWelfareTotalRewardView(go);
        signGrid = new LoopGrid<UIDateSignItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Welfare/PART_DateSign", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"), parentPanel);
        signGrid.SetGridMessage(140, 140, 1);

        MyEventListener.Get(GameObjectUtil.FindChild(go, "GetBtn")).onClick = (g) => {
            // Uses nowTotal from the last UpdateJindu. Example: with totalSign 5 and count 7, a
            // dialog naming 7 is shown and nothing is sent.
            if (PureSingleton<UISignDataMgr>.instance.totalSign < nowTotal.count) {
                UIDialog.Show(Language.text("ui_welfare_OnGetTotalReward", nowTotal.count));
            } else {
                UIWaiting.Show();
                UISignRequest.GetTotalReward();
            }
        };
    }

    public override void UpdateView() {
        go.SetActive(true);

        List<System.Object> ls = new List<System.Object>();
        for (int i = 0; i < 30; i++) {
            // Cell i gets id todaySignID + i and the date i days after server time. Example:
            // todaySignID 29 gives ids 29 through 58, which UIDateSignItem wraps by table length.
            ls.Add(new UIDateSignItemData(PureSingleton<UISignDataMgr>.instance.todaySignID + i, TimerUtils.GetServerTime().AddDays(i)));
        }
        signGrid.ResetData(ls, true);
        signGrid.GotoIndex(0);
        UpdateJindu();
    }

    public override void HideView() {
        go.SetActive(false);
    }

    public void RefreshData() {
        // Does nothing until the grid has built items. Otherwise only the first built item
        // refreshes its slots before the progress is redrawn.
        if (signGrid.itemList != null && signGrid.itemList.Count > 0) {
            signGrid.itemList[0].RefreshData();
            UpdateJindu();
        }
    }

    private void UpdateJindu() {
        nowTotal = BaseCfgHelper<TotalSignCfgHelper, TotalSignCfg>.instance.GetCfg(PureSingleton<UISignDataMgr>.instance.totalSignID);
        if (nowTotal == null) {
            // When the config is missing, nowTotal stays null and the progress display keeps its
            // old state.
            OutLog.LogError("totalSignID our of range. totalSignID = " + PureSingleton<UISignDataMgr>.instance.totalSignID);
            return;
        }
        // The first entry of the firstRaw drop group is shown as the reward, so that group must
        // not be empty.
        totalReward.UpdateJindu(BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(nowTotal.firstRaw)[0],
            PureSingleton<UISignDataMgr>.instance.totalSign, nowTotal.count);
    }

    public void Dispose() {
        if(totalReward != null){
            totalReward.Dispose();
        }
        if (signGrid != null) {
            signGrid.Dispose();
        }
    }
}
