/*
 * Keeps the client copy of guild state sent by the server: the guild info with its member list,
 * the joinable guild list, join applications, give requests, events, and the world tree, smelting,
 * temple and boss snapshots. Set methods store a whole reply and post a message, often Open_View
 * with a panel id, so the panel opens once its data is there. The other methods patch the stored
 * objects in place and post refresh messages for views. Most patch methods dereference guildData
 * or a building snapshot without a check, so they rely on the matching Set call having run first.
 * The constructor registers the instance with DisposeDataMgr, whose Dispose empties all of this
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIGuildDataMgr : PureSingleton<UIGuildDataMgr>, IDispose
{
    /// <summary>
    /// Its unionMenList is kept ordered by position value descending, then level descending;
    /// AddMember and TransferGuild depend on that order when inserting.
    /// </summary>
    public UIGuildNetVo.GetUnionInfoSVo guildData;
    public List<UIGuildNetVo.UnionVO> guildList;
    public List<OtherInfoVo> applyList;
    public List<UIGuildNetVo.RequestGiveVo> requestList;
    /// <summary>
    /// Created non-null and only cleared by Dispose, so AddEvent can append before any event list
    /// has been fetched.
    /// </summary>
    public List<UIGuildNetVo.UnionEventVo> eventList = new List<UIGuildNetVo.UnionEventVo>();
    public UIGuildNetVo.RequestGiveVo myRequest;
    public UIGuildNetVo.WorldTreeSVo worldTree;
    public UIGuildNetVo.SmeltingFurnaceSVo smeltingInfo;
    public UIGuildNetVo.GetTempleInfoSvo templeInfo;
    public UIGuildNetVo.GetBossInfoSVo bossInfo;
    public UIGuildNetVo.GetDamageRankSVo damageRank;

    public UIGuildDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    #region SET DATA
    /// <summary>
    /// Sorts the members before storing so that later inserts land in the right place. For example,
    /// two elders at levels 30 and 40 come out 40 then 30, and both stay ahead of any
    /// lower-position member whatever its level.
    /// </summary>
    public void SetGuildData(UIGuildNetVo.GetUnionInfoSVo data)
    {
        data.unionMenList.Sort((a, b) =>
        {
            if ((int)b.position - (int)a.position != 0) return (int)b.position - (int)a.position;
            return b.infoVo.level - a.infoVo.level;
        });
        guildData = data;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Guild);
    }

    /// <summary>
    /// Does nothing until SetGuildData has run. The incoming member list is replaced by the stored
    /// one, so only the guild-level fields change and the sorted member order is kept.
    /// </summary>
    public void ChangeGuildData(UIGuildNetVo.GetUnionInfoSVo data)
    {
        if (guildData == null) return;
        data.unionMenList = guildData.unionMenList;
        guildData = data;
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }
    public void SetGuildList(List<UIGuildNetVo.UnionVO> list)
    {
        guildList = list;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildJoin);
    }

    /// <summary>
    /// Opening the manager panel is skipped while GameInitRequest.isGettingData is true, but the
    /// red point check is posted in both cases.
    /// </summary>
    internal void SetApplyList(List<OtherInfoVo> list)
    {
        applyList = list;
        if (!GameInitRequest.isGettingData)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildManager);
        }
        MessageCenter.PostMessage(EMessage.RedPoint_GuildApply_Check);
    }

    internal void RemoveMember(long playerId)
    {
        if (guildData == null) return;
        // Removes every entry with that id, so removing an id that is absent is harmless.
        guildData.unionMenList.RemoveAll(a=>a.infoVo.playerId == playerId);
        MessageCenter.PostMessage(EMessage.Guild_Member_Refresh);
    }

    /// <summary>
    /// Places the member inside the sorted list rather than sorting again. Example: with
    /// [president, elder L40, elder L20, member L50], an elder L30 matches elder L20 at index 2 and
    /// goes in before it. An elder L10 finds no lower-level elder, so it goes in front of the first
    /// MEMENBER at index 3. Any other position with no lower-level peer is appended at the end.
    /// </summary>
    internal void AddMember(UIGuildNetVo.UnionMeneberVo member)
    {
        if (guildData == null) return;
        int index = guildData.unionMenList.FindIndex(a => a.position == member.position && a.infoVo.level < member.infoVo.level);
        if (index == -1)
        {
            if (member.position == GuildPosition.ELDERS)
            {
                index = guildData.unionMenList.FindIndex(a => a.position == GuildPosition.MEMENBER);
            }
            if (index == -1)
            {
                index = guildData.unionMenList.Count;
            }
        }
        guildData.unionMenList.Insert(index, member);
        MessageCenter.PostMessage(EMessage.Guild_Member_Refresh);
    }

    /// <summary>
    /// Each request gets a one-shot timer. Its delay is endTime minus TimerManager.serviceTime,
    /// cast to int. When it fires, it removes that requester from whatever requestList holds at
    /// that moment. The list is then sorted so the request that ends latest comes first.
    /// </summary>
    internal void SetRequestList(List<UIGuildNetVo.RequestGiveVo> list)
    {
        requestList = list;
        requestList.ForEach(a=>
        {
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(a.endTime - TimerManager.serviceTime), () =>
            {
                RemoveRequest(a.requestPlayerId);
            });
        });
        requestList.Sort((a, b) => (int)(b.endTime - a.endTime));
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildHeroGet);
    }

    /// <summary>
    /// Assumes SetApplyList has already run; there is no null check on applyList.
    /// </summary>
    internal void RemoveApply(long playerID)
    {
        applyList.RemoveAll(a => a.playerId == playerID);
        MessageCenter.PostMessage(EMessage.Guild_Apply_Refresh);
        MessageCenter.PostMessage(EMessage.RedPoint_GuildApply_Check);
    }

    /// <summary>
    /// Swaps the president role. The new president and the old one are both removed and the old one
    /// is demoted to MEMENBER. If the old president was the local player, myPosition is lowered
    /// too. The new president goes in at index 0. AddMember then reinserts the old president among
    /// the members by level and posts Guild_Member_Refresh.
    /// </summary>
    internal void TransferGuild(long playerID)
    {
        UIGuildNetVo.UnionMeneberVo newPlayer = guildData.unionMenList.Find(a => a.infoVo.playerId == playerID);
        UIGuildNetVo.UnionMeneberVo lastPlayer = guildData.unionMenList.Find(a => a.position == GuildPosition.PRESIDENT);
        guildData.unionMenList.Remove(lastPlayer);
        guildData.unionMenList.Remove(newPlayer);

        if (lastPlayer.infoVo.playerId == PlayerData.playerVo.guid)
        {
            guildData.myPosition = GuildPosition.MEMENBER;
        }
        lastPlayer.position = GuildPosition.MEMENBER;
        newPlayer.position = GuildPosition.PRESIDENT;
        guildData.unionMenList.Insert(0, newPlayer);
        AddMember(lastPlayer);
    }

    internal void AddApply(OtherInfoVo otherInfoVo)
    {
        applyList.Add(otherInfoVo);
        MessageCenter.PostMessage(EMessage.Guild_Apply_Refresh);
        MessageCenter.PostMessage(EMessage.RedPoint_GuildApply_Check);
    }

    /// <summary>
    /// The local player's own request is stored through SetMyRequest even if the request list was
    /// never loaded. For the list, a request from the same requester is replaced in its current
    /// slot, and otherwise the new request is put at the front.
    /// </summary>
    internal void AddRequest(UIGuildNetVo.RequestGiveVo requestGiveVo)
    {
        if (requestGiveVo.requestPlayerId == PlayerData.playerVo.guid) SetMyRequest(requestGiveVo);
        if (requestList == null) return;
        int index = requestList.FindIndex(a => a.requestPlayerId == requestGiveVo.requestPlayerId);
        if (index == -1)
        {
            requestList.Insert(0, requestGiveVo);
        }
        else
        {
            requestList[index] = requestGiveVo;
        }
        MessageCenter.PostMessage(EMessage.Guild_Request_Refresh);
    }

    internal void RemoveRequest(long playerID)
    {
        requestList.RemoveAll(a=>a.requestPlayerId == playerID);
        MessageCenter.PostMessage(EMessage.Guild_Request_Refresh);
    }

    internal void SetMyRequest(UIGuildNetVo.RequestGiveVo myRequest)
    {
        this.myRequest = myRequest;
        MessageCenter.PostMessage(EMessage.Guild_MyRequest_Refresh);
    }

    /// <summary>
    /// myPosition is updated before the list is changed, so the local player's own role is already
    /// current when TransferGuild or AddMember posts its refresh.
    /// </summary>
    internal void ChangeMember(long playerID, GuildPosition newPosition)
    {
        if (guildData == null) return;
        if(playerID == PlayerData.playerVo.guid)
        {
            guildData.myPosition = newPosition;
        }
        if (newPosition == GuildPosition.PRESIDENT)
        {
            TransferGuild(playerID);
        }
        else
        {
            // Other role changes remove the member and reinsert it through AddMember so it lands
            // in the group and level slot that fits its new position.
            UIGuildNetVo.UnionMeneberVo member = guildData.unionMenList.Find(a => a.infoVo.playerId == playerID);
            guildData.unionMenList.Remove(member);
            member.position = newPosition;
            AddMember(member);
        }
    }

    /// <summary>
    /// Every fetched event is marked read, so only events that arrive later through AddEvent can
    /// raise the event red point.
    /// </summary>
    internal void SetGuildEventList(List<UIGuildNetVo.UnionEventVo> events)
    {
        eventList = events;
        eventList.ForEach(a => a.isRead = true);
        MessageCenter.PostMessage(EMessage.RedPoint_GuildEvent_Check);
        if (!GameInitRequest.isGettingData) MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildEvent);
    }
    /// <summary>
    /// eventList is cleared instead of set to null, so AddEvent and GetEventPoint keep working
    /// after a dispose.
    /// </summary>
    public void Dispose()
    {
        guildData = null;
        guildList = null;
        applyList = null;
        requestList = null;
        myRequest = null;
        worldTree = null;
        smeltingInfo = null;
        templeInfo = null;
        bossInfo = null;
        damageRank = null;
        eventList.Clear();
    }

    /// <summary>
    /// Overwrites the guild level and honor with server values; guildData must already be set.
    /// </summary>
    internal void GuildUpLevel(int level, int honor)
    {
        guildData.unionLv = level;
        guildData.honor = honor;
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    internal void SetWorldTree(UIGuildNetVo.WorldTreeSVo worldTree)
    {
        this.worldTree = worldTree;
        MessageCenter.PostMessage(EMessage.Guild_WorldTree_Set);
    }

    /// <summary>
    /// Needs worldTree, which is set by SetWorldTree.
    /// </summary>
    internal void WorldTreeGetState(bool state)
    {
        worldTree.pick = state;
        MessageCenter.PostMessage(EMessage.Guild_WorldTree_Refresh);
    }

    /// <summary>
    /// guildData is always updated, but the tree snapshot is only updated when it has been loaded.
    /// Both the tree view and the general guild view get a refresh message.
    /// </summary>
    internal void WorldTreeUpLevel(int treeLevel, int honor,int TreeMaturityPoint)
    {
        guildData.treeLevel = treeLevel;
        if (worldTree != null)
        {
            worldTree.currLevel = treeLevel;
            worldTree.currMaturityPoint = TreeMaturityPoint;
        }
        guildData.honor = honor;
        MessageCenter.PostMessage(EMessage.Guild_WorldTree_Refresh);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Counters and honor totals are copied from the reply; the tip amounts are not taken from the
    /// reply. For type 0 they come from the fixed WorldRule values. For other types they come from
    /// FertilizeNumCfg, keyed by the fertilize count after this action. Each amount gets its own
    /// tip only when it is above zero.
    /// </summary>
    internal void OnFertilization(UIGuildNetVo.FertilizationSVo fertilization)
    {
        worldTree.currMaturityPoint = fertilization.currMaturityPoint;
        worldTree.fertilizeNum = fertilization.fertilizeNum;
        worldTree.watering = fertilization.watering;
        guildData.honor = fertilization.honor;
        guildData.myHonor = fertilization.myHonor;

        if(fertilization.type == 0)
        {
            if (WorldRule.guild_water_get_honor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_honor", WorldRule.guild_water_get_honor));
            }
            if (WorldRule.guild_water_get_myHonor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_myHonor", WorldRule.guild_water_get_myHonor));
            }
        }
        else
        {
            FertilizeNumCfg fertilizer = BaseCfgHelper<FertilizeNumCfgHelper, FertilizeNumCfg>.instance.GetCfg(fertilization.fertilizeNum);
            if (fertilizer.getHonor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_honor", fertilizer.getHonor));
            }
            if (fertilizer.getContribution > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_myHonor", fertilizer.getContribution));
            }
        }

        MessageCenter.PostMessage(EMessage.Guild_WorldTree_Feed);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Stores the furnace snapshot that SmelteGetState and OnUseSmelte later change in place.
    /// </summary>
    internal void SetSmelting(UIGuildNetVo.SmeltingFurnaceSVo smeltingInfo)
    {
        this.smeltingInfo = smeltingInfo;
        MessageCenter.PostMessage(EMessage.Guild_Smelting_Set);
    }

    internal void SmelteGetState(bool state)
    {
        smeltingInfo.isCoin = state;
        MessageCenter.PostMessage(EMessage.Guild_Smelting_Refresh);
    }

    /// <summary>
    /// Follows the same pattern as OnFertilization. Totals come from the reply. The tip amounts
    /// come from WorldRule mineral values when type is 0, and otherwise from SparNumCfg keyed by
    /// the new sparNum.
    /// </summary>
    internal void OnUseSmelte(UIGuildNetVo.SmeltSVo smelt)
    {
        smeltingInfo.isMineral = smelt.mineral;
        smeltingInfo.currFurnaceLaunchPoint = smelt.currFurnaceLaunchPoint;
        smeltingInfo.sparNum = smelt.sparNum;
        guildData.honor = smelt.honor;
        guildData.myHonor = smelt.myHonor;

        if (smelt.type == 0)
        {
            if (WorldRule.guild_mineral_get_honor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_honor", WorldRule.guild_mineral_get_honor));
            }
            if (WorldRule.guild_mineral_get_myHonor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_myHonor", WorldRule.guild_mineral_get_myHonor));
            }
        }
        else
        {
            SparNumCfg sparNumCfg = BaseCfgHelper<SparNumCfgHelper, SparNumCfg>.instance.GetCfg(smelt.sparNum);
            if (sparNumCfg.getHonor > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_honor", sparNumCfg.getHonor));
            }
            if (sparNumCfg.getContribution > 0)
            {
                UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_myHonor", sparNumCfg.getContribution));
            }
        }

        MessageCenter.PostMessage(EMessage.Guild_Smelting_Smelt);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Updates the furnace snapshot only when it is loaded, but always updates the guild's smelte
    /// level and honor.
    /// </summary>
    internal void SmelteUpLevel(UIGuildNetVo.SmeltingFurnaceUpdateSVo smeltingUpdate)
    {
        if (smeltingInfo != null)
        {
            smeltingInfo.furnaceLevel = smeltingUpdate.smelteLevel;
            smeltingInfo.currFurnaceLaunchPoint = smeltingUpdate.FurnaceLaunchPoint;
        }
        guildData.smelteLevel = smeltingUpdate.smelteLevel;
        guildData.honor = smeltingUpdate.honor;
        MessageCenter.PostMessage(EMessage.Guild_Smelting_Refresh);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Overwrites the temple level and honor; guildData must already be set.
    /// </summary>
    internal void TempleUpLevel(UIGuildNetVo.UpdateTempleLevelSVo updateTemple)
    {
        guildData.templeLevel = updateTemple.templeLevel;
        guildData.honor = updateTemple.honor;
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    internal void SetTempleInfo(UIGuildNetVo.GetTempleInfoSvo templeInfo)
    {
        this.templeInfo = templeInfo;
        MessageCenter.PostMessage(EMessage.Guild_Temple_Set);
    }

    /// <summary>
    /// Honor totals come from the server. The gains shown are recomputed from UnionPrayCfg and
    /// scaled by the temple bonus for the guild's current temple level, then truncated to int. For
    /// example, a base of 100 with addEffect 0.5 shows 150, and a base of 7 shows 10, not 10.5.
    /// </summary>
    internal void OnPray(UIGuildNetVo.UnionPraySVo pray)
    {
        templeInfo.hasPrayed = pray.hasPrayed;
        guildData.honor = pray.unionHonor;
        guildData.myHonor = pray.myHonor;

        UnionPrayCfg cfg = BaseCfgHelper<UnionPrayCfgHelper, UnionPrayCfg>.instance.GetCfg(pray.prayId);
        UnionTempleCfg templeCfg = BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>.instance.GetCfg(guildData.templeLevel);
        if (cfg.addUnionMoney > 0)
        {
            // The first tip names the guild point currency through its item name; the other two
            // use fixed text keys.
            UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName((int)MoneyType.GuildPoint), (int)(cfg.addUnionMoney * (1+templeCfg.addEffect))));
        }
        if(cfg.addHonor > 0)
        {
            UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_honor", (int)(cfg.addHonor * (1 + templeCfg.addEffect))));
        }
        if (cfg.addMyHonor > 0)
        {
            UIDialog.JustShowText(Language.text("ui_guild_pray_getTips", "ui_guild_myHonor", (int)(cfg.addMyHonor * (1 + templeCfg.addEffect))));
        }
        
        MessageCenter.PostMessage(EMessage.Guild_Temple_Pray);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    internal void SetBossInfo(UIGuildNetVo.GetBossInfoSVo bossInfo)
    {
        this.bossInfo = bossInfo;
        MessageCenter.PostMessage(EMessage.Guild_Boss_Set);
    }

    /// <summary>
    /// The boss HP is reset to the full bossHp from UnionBossCfg for the called boss, not taken
    /// from the reply.
    /// </summary>
    internal void OnCallBoss(UIGuildNetVo.CallBossSVo callBoss)
    {
        bossInfo.currBossId = callBoss.bossId;
        guildData.honor = callBoss.unionHonor;
        bossInfo.bossHP = BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>.instance.GetCfg(callBoss.bossId).bossHp;
        bossInfo.restCallCount = callBoss.restCallCount;
        MessageCenter.PostMessage(EMessage.Guild_Boss_Refresh);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Stores the whole rank reply and tells the boss view it can read damageRank.
    /// </summary>
    internal void GetDamageRank(UIGuildNetVo.GetDamageRankSVo damageRank)
    {
        this.damageRank = damageRank;

        MessageCenter.PostMessage(EMessage.Guild_Boss_GetDamage);
    }

    /// <summary>
    /// HP pushes that arrive before boss info is loaded are dropped. Otherwise the new HP goes both
    /// to the guild boss view and, through Battle_Update_BossHp, to the battle view.
    /// </summary>
    internal void OnBossHpChange(UIGuildNetVo.PushBossHpSVo bossHP)
    {
        if (bossInfo == null) return;
        bossInfo.bossHP = bossHP.bossHp;
        MessageCenter.PostMessage(EMessage.Guild_Boss_HPRefresh);
        MessageCenter.PostMessage(EMessage.Battle_Update_BossHp, bossHP.bossHp);
    }

    /// <summary>
    /// Zeroes the boss id, HP and leave time, and also sends HP 0 to the battle view.
    /// </summary>
    internal void OnBossClose(UIGuildNetVo.PushBossCloseSVo bossClose)
    {
        if (bossInfo == null) return;
        bossInfo.currBossId = 0;
        bossInfo.bossHP = 0;
        bossInfo.leaveTime = 0;
        MessageCenter.PostMessage(EMessage.Guild_Boss_OnClose);
        MessageCenter.PostMessage(EMessage.Battle_Update_BossHp, 0);
    }

    /// <summary>
    /// Unlike the HP and close pushes, an open push is never dropped. An empty boss info is created
    /// when none is loaded, and only the pushed fields are filled in.
    /// </summary>
    internal void OnBossOpen(UIGuildNetVo.PushBossOpenSVo bossOpen)
    {
        if (bossInfo == null)
        {
            bossInfo = new UIGuildNetVo.GetBossInfoSVo();
        }
        bossInfo.currBossId = bossOpen.bossId;
        bossInfo.bossHP = bossOpen.bossHP;
        bossInfo.leaveTime = bossOpen.leaveTime;
        bossInfo.maxBossHp = bossOpen.maxBossHp;
        MessageCenter.PostMessage(EMessage.Guild_Boss_Refresh);
    }

    /// <summary>
    /// Ignored until SetSmelting has run. When it runs, the guild's smelte level is kept equal to
    /// the pushed furnace level.
    /// </summary>
    internal void OnSmelteChange(UIGuildNetVo.PushSmelteSVo pushSmelte)
    {
        if (smeltingInfo == null) return;
        smeltingInfo.furnaceLevel = pushSmelte.furnaceLevel;
        smeltingInfo.currFurnaceLaunchPoint = pushSmelte.currFurnaceLaunchPoint;
        guildData.honor = pushSmelte.honor;
        guildData.smelteLevel = pushSmelte.furnaceLevel;
        MessageCenter.PostMessage(EMessage.Guild_Smelting_Refresh);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    /// <summary>
    /// Ignored until SetWorldTree has run. It posts Guild_WorldTree_Feed, the same message that
    /// fertilizing sends.
    /// </summary>
    internal void OnTreeChange(UIGuildNetVo.PushWorldTreeSVo pushTree)
    {
        if (worldTree == null) return;
        worldTree.currLevel = pushTree.treeLevel;
        worldTree.currMaturityPoint = pushTree.currTreeMaturityPoint;
        guildData.honor = pushTree.honor;
        guildData.treeLevel = pushTree.treeLevel;
        MessageCenter.PostMessage(EMessage.Guild_WorldTree_Feed);
        MessageCenter.PostMessage(EMessage.Guild_OnChangeMessage);
    }

    #endregion

    #region GetDataMethod
    /// <summary>
    /// Returns false for a null or empty list, and true if any event is still unread.
    /// </summary>
    internal bool GetEventPoint()
    {
        if (eventList == null || eventList.Count == 0) return false;
        return eventList.Find(a => !a.isRead) != null;
    }

    #endregion

    /// <summary>
    /// New events start unread. For notice ids 9, 10 and 13, the parameters are localized through
    /// TextUtil.ParamToLocal and compared with the local player's name; the first match marks the
    /// event read. The event is then appended and the red point is checked again.
    /// </summary>
    internal void AddEvent(UIGuildNetVo.UnionEventVo unionEvent)
    {
        unionEvent.isRead = false;
        if (unionEvent.noticeId == 9 || unionEvent.noticeId == 10 || unionEvent.noticeId == 13)  //解雇try掉自己的不显示红点
        {
            List<string> paramArr = TextUtil.ParamToLocal(unionEvent._paramArr);
            for (int i = 0; i < paramArr.Count; i++)
            {
                if (paramArr[i].CompareTo(PlayerData.playerVo.name) == 0)
                {
                    unionEvent.isRead = true;
                    break;
                }
            }
        }
        eventList.Add(unionEvent);
        MessageCenter.PostMessage(EMessage.RedPoint_GuildEvent_Check);
    }
}
