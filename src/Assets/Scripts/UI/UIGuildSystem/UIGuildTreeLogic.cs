/*
 * Wires the world tree panel's callbacks to guild requests: closing hides GuildTree, the two feed
 * buttons send FeedTree with type 0 or 1, and claiming sends GetPick. The observer pair subscribes
 * and unsubscribes the panel's refresh and feed handlers, which UIGuildDataMgr's messages trigger.
 */
using UnityEngine;

public class UIGuildTreeLogic : UIBaseLogic<UIGuildTreeView>
{
    #region Mothod
	public UIGuildTreeLogic() : base()
    {
        
    }

    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g) {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildTree);
        };
        //普通浇水
        panel.OnBtn1 = delegate(GameObject g) {
            UIGuildRequest.FeedTree(0);
        };
        //豪华浇水
        panel.OnBtn2 = delegate(GameObject g) {
            // Without the current fertilize config the diamond cost is unknown, so the click is
            // ignored.
            if (panel.ferCurCfg == null)
            {
                return;
            }
            // The request is sent only when the player has enough diamonds for
            // ferCurCfg.needDiamond.
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.ferCurCfg.needDiamond))
            {
                UIGuildRequest.FeedTree(1);
            }
        };

        //领奖
        panel.OnGetReward = delegate(GameObject g) {
            // The claim is sent only when maturity has reached treeCfg.needMature and the reward
            // is not yet picked. For example, 80 of 100 sends nothing.
            if (panel.data.currMaturityPoint < panel.treeCfg.needMature)
            { 
                //进度不足
                return;
            }
            if (panel.data.pick)
            { 
                //已领奖
                return ;
            }
            UIGuildRequest.GetPick();
        };
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_WorldTree_Refresh, panel.UpdateView);
            MessageCenter.AddMessage(EMessage.Guild_WorldTree_Feed, panel.OnFeed);
        };
        // Removes the same method groups added above, so the handlers do not stay registered after
        // the panel closes.
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_WorldTree_Refresh, panel.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Guild_WorldTree_Feed, panel.OnFeed);
        };
	}
    #endregion Mothod
}
