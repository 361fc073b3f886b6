/*
 * Draws one cell of the sign-in grid. UIDateSignItemData carries a sign config id and a date into
 * UpdateItem. UpdateItem resolves the SignCfg, labels the date and fills three UISignRewardItem
 * slots with the first, second and third rewards and their slot numbers 1 to 3. Binding builds the
 * slots from the "3Grid" children and routes their clicks through one BagItemNture to OnItenClick.
 * RefreshData and Dispose forward to every slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 用于传递的数据
/// </summary>
public class UIDateSignItemData {
    public int cfgID;
    public DateTime date;
    public UIDateSignItemData(int cfgID, DateTime date) {
        this.cfgID = cfgID;
        this.date = date;
    }
}


public class UIDateSignItem : GridPartItem, IDispose {
    internal SignCfg signCfg;
    internal bool isToday;
    internal DateTime thisDate;
    private List<UISignRewardItem> RewardItems = new List<UISignRewardItem>();
    private BagItemNture itemNture;

    public UIDateSignItem() { }

    public UIDateSignItem(GameObject go, UISignView parent) {
    }

    private UILabel Date;
    /// <summary>
    /// The parent must be a UIWelfarePanel, because its signView is handed to each slot. The
    /// "3Grid" children must be named Item0 up to ItemN-1.
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs) {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Sprite");
        Date = go.transform.Find("Date").GetComponent<UILabel>();
        itemNture = new BagItemNture(OnItenClick);

        Transform rewardTrans = go.transform.Find("3Grid");
        UIWelfarePanel p = parent as UIWelfarePanel;
        for (int i = 0; i < rewardTrans.childCount; i++) {
            RewardItems.Add(new UISignRewardItem(rewardTrans.Find("Item" + i).gameObject, p.signView, itemNture));
        }
    }

    /// <summary>
    /// Clicks reach here through the shared BagItemNture. A sign request is sent only when
    /// IsCanSign is true for that slot.
    /// </summary>
    private void OnItenClick(UIBagItem bagitem) {
        UISignRewardItem item = bagitem as UISignRewardItem;
        if (item.IsCanSign()) {
            UISignRequest.OnSign();
            UIWaiting.Show();
        }
    }

    public override void UpdateItem(object itemData) {
        UIDateSignItemData item = itemData as UIDateSignItemData;
        UpdateItem(item.cfgID, item.date);
    }

    public void UpdateItem(int cfgID, DateTime date) {
        // Ids past the table length wrap around as (cfgID - 1) % configLength + 1. Example: with
        // 30 configs, id 30 stays 30 and id 31 becomes 1.
        signCfg = BaseCfgHelper<SignCfgHelper, SignCfg>.instance.GetCfg((cfgID - 1) % (BaseCfgHelper<SignCfgHelper, SignCfg>.instance.configLength) + 1);
        thisDate = date;
        // UISignView passes server time plus i days. For i = 0 the gap is about 0 hours, so
        // isToday is true; for i = 1 it is about 24 hours, so false.
        isToday = (date - TimerUtils.GetServerTime()).TotalHours <= 23;
        Date.text = date.ToString(Language.text("ui_welfare_SignDate"));
        // Only the first entry of each reward list is shown. At least three slots must exist under
        // "3Grid".
        RewardItems[0].UpdateItem(signCfg.firstData[0], isToday, 1);
        RewardItems[1].UpdateItem(signCfg.secondData[0], isToday, 2);
        RewardItems[2].UpdateItem(signCfg.thirdData[0], isToday, 3);
    }

    public void RefreshData() {
        for (int i = 0; i < RewardItems.Count; i++) {
            RewardItems[i].RefreshItem();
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
