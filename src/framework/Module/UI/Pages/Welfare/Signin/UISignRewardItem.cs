/*
 * Draws one reward slot of a sign-in day, with one daily time window per slot read from server
 * time: slot 1 runs 06–12, slot 2 runs 12–21 and slot 3 runs from 21. IsCanSign reports whether
 * the slot can be signed now. RefreshItem shows the make-up sign button for slots 1 and 2 after
 * their window has passed unsigned, shows the collected mark for signed slots and selects signable
 * ones. UIDateSignItem supplies isToday and index, and only today's slots get the make-up handler
 * and a refresh.
 */
using UnityEngine;
using System;
using UIFramework;

/// <summary>
/// 显示有个领取按钮
/// </summary>
public class UISignRewardItem : UIFirstTopupRewardItem {
    private UISignView parent;
    private GameObject GetTips;
    private GameObject SignBtn;
    private bool isToday;
    public UISignRewardItem(GameObject mgo, UISignView parent, BagItemNture nture)
        : base(mgo, nture) {
        this.parent = parent;
        GetTips = GameObjectUtil.FindChild(go, "GetTips");
        SignBtn = GameObjectUtil.FindChild(go, "SignBtn");
    }

    public override void OnSelectChange(bool value) {
    }


    public void UpdateItem(DropOutCfg outCfg, bool isToday, int index) {
        this.isToday = isToday;
        UpdateItem(outCfg);
        GetTips.SetActive(false);
        SignBtn.SetActive(isToday);
        // The click handler below captures the parameter index, not this field.
        this.index = index;
        IsSelected = false;
        if (isToday) {
            // Records the slot in parent.SendingIndex before the diamond check. It asks for
            // confirmation, priced at WorldRule.diamond_buqian, before sending the make-up sign
            // for this slot.
            MyEventListener.Get(SignBtn).onClick = g => {
                parent.SendingIndex = index;
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.diamond_buqian)) {
                    UIDialog.ShowTwoBtn(Language.text("ui_welfare_BackSignTips", WorldRule.diamond_buqian), "ui_yes", "ui_no", () => {
                        UISignRequest.OnBackSign(index);
                        UIWaiting.Show();
                    }, null);
                }
            };
            RefreshItem();
        }
    }
    public void RefreshItem() {
        DateTime d = TimerUtils.GetServerTime();
        // Example at 14:00: an unsigned slot 1 shows the make-up button, while slot 2 does not
        // yet. No clause covers slot 3, so its button is always hidden here.
        SignBtn.SetActive(
            (index == 1 && d.Hour >= 12 && !PureSingleton<UISignDataMgr>.instance.firstIsRevive) ||
            (index == 2 && d.Hour >= 21 && !PureSingleton<UISignDataMgr>.instance.twoIsRevive));

        GetTips.SetActive(
            (index == 1 && PureSingleton<UISignDataMgr>.instance.firstIsRevive) ||
            (index == 2 && PureSingleton<UISignDataMgr>.instance.twoIsRevive) ||
            (index == 3 && PureSingleton<UISignDataMgr>.instance.threeIsRevive)
            );

        IsSelected = IsCanSign();
    }

    /// <summary>
    /// Any index other than 1 or 2 is treated as slot 3. Example: at 11:30 only an unsigned slot 1
    /// returns true; at 12:00 slot 2 takes over.
    /// </summary>
    internal bool IsCanSign() {
        if (!isToday) {
            return false;
        }

        DateTime d = TimerUtils.GetServerTime();
        if (index == 1) {
            return d.Hour >= 06 && d.Hour < 12 && !PureSingleton<UISignDataMgr>.instance.firstIsRevive;
        } else if (index == 2) {
            return d.Hour >= 12 && d.Hour < 21 && !PureSingleton<UISignDataMgr>.instance.twoIsRevive;
        } else {
            return d.Hour >= 21 && !PureSingleton<UISignDataMgr>.instance.threeIsRevive;
        }
    }
}
