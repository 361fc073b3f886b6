/// <summary>
/// 秒杀抢购（今日打折）活动界面
/// </summary>
using UnityEngine;

public class UIActivityDiscountLogic : UIBaseLogic<UIActivityDiscountPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate (GameObject go)
        {
            // Closing posts Hide_View with this panel's id instead of hiding the panel directly.
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.DiscountActivity);
        };

        // Buying hands the current entry's id to SDK.Pay only while RandomActivityOpen is true;
        // otherwise the click does nothing.
        panel.OnBuy = delegate (GameObject go)
        {
            // 活动开启中才能购买
            if (UIActivityDataMgr.instance.RandomActivityOpen)
            {
                SDK.Pay(panel.curData.id);
            }
        };
    }
}
