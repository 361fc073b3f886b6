/// <summary>
/// 限时寻访活动界面
/// </summary>
using UnityEngine;

public class UIActivityTimeTreasureLogic : UIBaseLogic<UIActivityTimeTreasurePanel>
{

    public UIActivityTimeTreasureLogic()
    {

    }

    protected override void InitPanel()
    {
        // Closing does not hide the panel directly; it posts Hide_View for TimeActivity and lets
        // the UI framework do it.
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.TimeActivity);
        };

        panel.OnCheckReward = delegate (GameObject go)
        {
            panel.ShowRewardView();
        };

        panel.OnGetOne = delegate (GameObject go)
        {
            // Each draw first checks diamonds against the cost in the panel's oneType or tenType
            // config. The request goes out only when the check passes, so both configs must be set
            // before a click; the panel's show step sets them.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.oneType.costDiamonds))
            {
                UIActivityRequest.OnTreasure(panel.oneType.id);
            }
            
        };
        panel.OnGetTen = delegate (GameObject go)
        {
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.tenType.costDiamonds))
            {
                UIActivityRequest.OnTreasure(panel.tenType.id);
            }
        };

        // AddObserver and RemoveObserver work as a pair built from the same two panel methods.
        // Activity_LimitTimeTreasure refreshes the panel, and Activity_GetScoreReward rebuilds the
        // reward view with the claimed id.
        panel.AddObserver = delegate ()
        {
            MessageCenter.AddMessage(EMessage.Activity_LimitTimeTreasure, new Handler(panel.RefreshPanel));
            MessageCenter.AddMessage<int>(EMessage.Activity_GetScoreReward, new Handler<int>(panel.ShowRewardView));
        };

        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage(EMessage.Activity_LimitTimeTreasure, new Handler(panel.RefreshPanel));
            MessageCenter.RemoveMessage<int>(EMessage.Activity_GetScoreReward, new Handler<int>(panel.ShowRewardView));
        };

    }
}
