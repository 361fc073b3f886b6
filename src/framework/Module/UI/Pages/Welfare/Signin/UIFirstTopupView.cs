/*
 * Shows the first-charge reward page. Binding builds one reward slot per "Panel/Grid" child,
 * applies the gray state and wires the get button, whose action depends on
 * UISignDataMgr.FirstChargeStatus. UpdateView fills the slots in order from the Topup_firsttime
 * drop group and sets the button label. RefreshData re-applies the gray state after the status
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFirstTopupView : UIWelfareBaseView, IDispose {
    private GameObject GetBtn;
    private UILabel GetBtnLab;
    /// <summary>
    /// C# runs this field initializer before the base constructor calls OnBindPanelElements, so the
    /// list already exists when binding fills it.
    /// </summary>
    private List<UIFirstTopupRewardItem> RewardItems = new List<UIFirstTopupRewardItem>();

    public UIFirstTopupView(GameObject go, UIWelfarePanel parent) : base(go, parent) { }

    public override void OnBindPanelElements() {
        Transform rewardTrans = go.transform.Find("Panel/Grid");
        for (int i = 0; i < rewardTrans.childCount; i++) {
            RewardItems.Add(new UIFirstTopupRewardItem(rewardTrans.Find("PART_Item" + i).gameObject));
        }

        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(go, "GetBtn/Label");

        // Runs during binding, which happens inside the base constructor, so the button starts in
        // the right color state.
        RefreshData();

        // Status 0 asks whether to open the Topup panel, and status 1 sends the claim. Any other
        // value, including -1, shows the already-collected dialog.
        MyEventListener.Get(GetBtn).onClick = g => {
            if (PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 0) {
                UIDialog.ShowTwoBtn("ui_welfare_OnGetFirstReward", "ui_Confirm", "ui_Cancel", () => {
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup);
                }, null);
            } else if (PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 1) {
                UISignRequest.GetFirstChargeReward();
                UIWaiting.Show();
            } else {
                UIDialog.Show("ui_welfare_FirstRewardWasGot");
            }
        };
    }

    public override void UpdateView() {
        go.SetActive(true);
        List<DropOutCfg> ls = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(WorldRule.Topup_firsttime);
        for (int i = 0; i < RewardItems.Count; i++) {
            // The drop group needs at least as many entries as there are slots; entry i fills slot
            // i.
            RewardItems[i].UpdateItem(ls[i]);
        }
        // Any status other than 0 gets the "willGet" label, including 2, where the button is
        // grayed.
        GetBtnLab.text = PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 0 ? Language.text("UI_Main_TopupBtn1") : Language.text("ui_task_willGet");
    }

    public override void HideView() {
        go.SetActive(false);
    }

    public void RefreshData() {
        if (PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 2) {
            ColorUtil.Gray(GetBtn, true);
        } else {
            ColorUtil.Colour(GetBtn);
        }
    }

    public void Dispose() {
        if (RewardItems != null) {
            RewardItems.ForEach(item => {
                item.Dispose();
            });
        }
    }
}
