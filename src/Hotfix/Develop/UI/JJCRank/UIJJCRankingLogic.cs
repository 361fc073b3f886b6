/*
 * Wires the ranking panel's buttons and message observers. Most buttons post open-view messages or
 * send a request. The replies reach the panel through the Refresh_JJCRanking,
 * Refresh_Rank_FightTimes and Medal_Refresh observers, and the remove delegate must list the same
 * pairs so that no handler stays registered after the panel closes.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRankingLogic : UIBaseLogic<UIJJCRankingPanel>
{
    protected override void InitPanel()
    {

        panel.OnShop = delegate (GameObject go)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop, new PanelData(UIShopTap.Tactics));
        };

        panel.OnRefresh = delegate (GameObject go)
        {
            UIJJCRankRequest.GetRankArenaInfo();
        };

        panel.OnAddTimes = delegate (GameObject go)
        {
            // Uses the config for the next purchase, buyCounts + 1: after 2 purchases the entry
            // for 3 is read. Its battleCounts value is both checked against diamonds and shown in
            // the confirm text, and the buy request is sent only on confirm.
            if(UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.buyCounts+1).battleCounts))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_jjcrank_buyFightTimes", BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.buyCounts + 1).battleCounts), () =>
                {
                    UIJJCRankRequest.BuyBattleCounts();
                });
            }
        };

        panel.OnLogic = delegate (GameObject go)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCBattlefield);
        };

        panel.OnRule = delegate (GameObject go)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCRankingRule);
        };

        panel.OnSetTeam = delegate (GameObject g)
        {
            PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.RANK_ARENA;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PresetTeam);
        };

        panel.OnRank = delegate (GameObject g)
        {
            // The request and the AddView registration go together: when the reply arrives, the
            // data manager opens JJCRank through OpenViewMgr.
            UIJJCRankRequest.GetRankingRank();
            PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.JJCRank, new PanelData(0));
        };

        panel.AddObserver = delegate ()
       {
           //添加观察者
           MessageCenter.AddMessage(EMessage.Refresh_JJCRanking, panel.Updata);
           MessageCenter.AddMessage(EMessage.Refresh_Rank_FightTimes, panel.RefreshFightTimes);
           MessageCenter.AddMessage(EMessage.Medal_Refresh, panel.RefreshMedal);
       };

        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_JJCRanking, panel.Updata);
            MessageCenter.RemoveMessage(EMessage.Refresh_Rank_FightTimes, panel.RefreshFightTimes);
            MessageCenter.RemoveMessage(EMessage.Medal_Refresh, panel.RefreshMedal);
        };

    }
}
