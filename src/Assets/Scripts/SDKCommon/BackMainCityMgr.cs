/*
 * Routes the player to a screen after leaving a battle report. If no next guide is queued and no
 * fail destination is set, it opens a view chosen by isFromChat or by battleType, or sends the
 * request that leads there. A nonzero failGoto instead opens a card or equipment panel. Pending
 * card and level-up popups are then checked, and isFromChat and failGoto are reset for the next
 * battle, while battleType keeps its value.
 */
using battle;
using UIFramework;

public class HBackMainCityMgr : PureSingleton<HBackMainCityMgr>
{
    /// <summary>
    /// 如果关闭战报后马上要打开界面 此值需要和OnBackCity同步修改
    /// </summary>
    public EBattleType battleType;

    /// <summary>
    /// 是否通过聊天界面卡牌分享打开（和聊天红包使用的关闭战报逻辑相同）
    /// </summary>
    public bool isFromChat = false;

    /// <summary>
    /// 失败后弹窗后的返回 1.养成 2.技能 3.进化 4.装备 0 visit
    /// </summary>
    public int failGoto = 0;

    public void BackMainCity()
    {
        // A queued guide step or a fail destination skips this branch, so no battle-type screen is
        // opened.
        if (PureSingleton<UIGuideDataMgr>.instance.NextGuideID == 0 && failGoto == 0)
        {
            if (isFromChat)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Chat);
            }
            else
            {
                // Battle types without a case open nothing here.
                switch (battleType)
                {
                    case EBattleType.Main:
                    case EBattleType.Branch:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Copy);
                        break;

                    case EBattleType.JJC:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJC);
                        break;

                    case EBattleType.RANK_ARENA:
                        // The rank arena view is not opened directly; the flag is set and the info
                        // request is sent instead.
                        UIJJCRankDataMgr.instance.isOpenJJCRank = true;
                        UIJJCRankRequest.GetRankArenaInfo();
                        break;

                    case EBattleType.MiningBoss:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mining);
                        break;

                    case EBattleType.Miracle:
                        UIMiracleRequest.GetMiracleInfo();
                        break;

                    case EBattleType.UnionBoss:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.GuildBoss);
                        // The guild boss view always opens; a currBossId of 0 also requests the
                        // damage ranking.
                        if (UIGuildDataMgr.instance.bossInfo.currBossId == 0)
                        {
                            UIGuildRequest.GetDamageRank();
                        }
                        break;
                    case EBattleType.Training:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TrainingCamp);
                        break;
                    case EBattleType.FriendPk:
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Friend);
                        break;
                    case EBattleType.CopyActivity:
                        // Passes the bigType of the current fuben config from the preset team
                        // manager as panel data.
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CopyActivity, new PanelData(PureSingleton<UIPresetTeamMgr>.instance.fubenCfg.TypeCfg.bigType));
                        break;
                }
            }
        }

        switch (failGoto)
        {
            // Values 1 and 3 both open the Evolve action; both card cases use the first card of
            // cardAllList and do nothing when it is null or empty.
            case 1:
            case 3:
                if (UICardDataMgr.instance.cardAllList != null && UICardDataMgr.instance.cardAllList.Count > 0)
                {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(UICardDataMgr.instance.cardAllList[0], EUICardAction.Evolve)));
                }
                break;
            case 2:
                if (UICardDataMgr.instance.cardAllList != null && UICardDataMgr.instance.cardAllList.Count > 0)
                {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(UICardDataMgr.instance.cardAllList[0], EUICardAction.Skill)));
                }
                break;
            case 4:
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Equip);
                break;
        }
        UIGetCardMgr.instance.OnBackCityShowCard();
        UILevelUpMgr.instance.CheckShowUpLevel();
        // Reset here so the next battle starts without a stale chat origin or fail destination.
        isFromChat = false;
        failGoto = 0;
    }
}
