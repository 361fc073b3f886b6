/// <summary>
/// Sends guild requests to the server as static calls with no stored state. Each method shows
/// UIWaiting and fills a request value object when the command needs one. It then sends it to
/// ENetModule.UNION with its UIGuildCmd id. Commands with no arguments send a null body. The reply
/// comes back through UIGuildReception.ProcessNetMessage with the same command id, and that handler
/// hides the waiting indicator and applies the result. Only AcceptApply passes true as the last
/// SendMessage argument, and its reply handler is the only one that reads clientJson.
/// </summary>
public static class UIGuildRequest 
{
    /// <summary>
    /// accept chooses whether the applicant is taken in or refused. Both outcomes use ACCEPT_APPLY,
    /// and the reply handler removes the applicant from the list either way.
    /// </summary>
    public static void AcceptApply(long playerID, bool accept)
    {
        UIWaiting.Show();
        UIGuildNetVo.AcceptApplyCVo vo = new UIGuildNetVo.AcceptApplyCVo();
        vo.playerId = playerID;
        vo.accept = accept;
        // The true flag is set only here, where the reply handler must recover playerId from
        // clientJson.
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.ACCEPT_APPLY, vo, true);
    }

    public static void ApplyGuild(int guildID)
    {
        UIWaiting.Show();
        UIGuildNetVo.AppplyUnionCVo vo = new UIGuildNetVo.AppplyUnionCVo();
        vo.unionId = guildID;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.APPLY_UNION, vo, false);
    }

    public static void CreateGuild(string guildName, string guildIcon, int type)
    {
        UIWaiting.Show();
        UIGuildNetVo.CreateUnionCVo vo = new UIGuildNetVo.CreateUnionCVo();
        vo.unionName = guildName;
        vo.unionIcon = guildIcon;
        vo.type = type;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.CREATE_UNION, vo, false);
    }

    public static void ExitGuild()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.EXIT_UNION, null, false);
    }

    public static void GetApplyList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_APPLY_LIST, null, false);
    }

    /// <summary>
    /// Also called by UIGuildReception after a successful create and after error_player_has_union
    /// on the list request.
    /// </summary>
    public static void GetGuildInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_UNION_INFO, null, false);
    }

    public static void GetGuildList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_UNION_LIST, null, false);
    }

    public static void KickMember(long playerID)
    {
        UIWaiting.Show();
        UIGuildNetVo.KickMeneberCVo vo = new UIGuildNetVo.KickMeneberCVo();
        vo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.KICK_MENEBER, vo, false);
    }

    public static void TransferChairman(long playerID)
    {
        UIWaiting.Show();
        UIGuildNetVo.NegotiableCVo vo = new UIGuildNetVo.NegotiableCVo();
        vo.playerId = playerID;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.NEGOTIABLE, vo, false);
    }

    /// <summary>
    /// One text box searches by either id or name; exactly one of the two fields is set.
    /// </summary>
    public static void SearchGuild(string idORname)
    {
        UIWaiting.Show();
        UIGuildNetVo.SearchUnionCVo vo = new UIGuildNetVo.SearchUnionCVo();
        int unionId;
        // int.TryParse with default styles accepts surrounding spaces and a sign. So " 42"
        // searches for id 42 and "42a" searches by name. A name made only of digits is always sent
        // as an id.
        bool isInt = int.TryParse(idORname, out unionId);
        if (isInt)
        {
            vo.unionId = unionId;
        }
        else
        {
            vo.unionName = idORname;
        }
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.SEARCH_UNION, vo, false);
    }

    public static void SetGuildCondition(int type)
    {
        UIWaiting.Show();
        UIGuildNetVo.SetConditionCVo vo = new UIGuildNetVo.SetConditionCVo();
        vo.type = type;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.SET_APP_CONDITION, vo, false);
    }

    public static void SetGuildIcon(string icon)
    {
        UIWaiting.Show();
        UIGuildNetVo.SetIconCVo vo = new UIGuildNetVo.SetIconCVo();
        vo.icon = icon;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.SET_ICON, vo, false);
    }

    public static void SetNotice(string text)
    {
        UIWaiting.Show();
        UIGuildNetVo.SetNoticeCVo vo = new UIGuildNetVo.SetNoticeCVo();
        vo.notice = text;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.SET_NOTICE, vo, false);
    }

    public static void SetMemberPositon(long playerID, int position)
    {
        UIWaiting.Show();
        UIGuildNetVo.SetPositionCVo vo = new UIGuildNetVo.SetPositionCVo();
        vo.playerId = playerID;
        vo.position = position;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.SET_POSITION, vo, false);
    }

    public static void GetMyRequestGiveInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.MY_REQUEST_GIVE_INFO, null, false);
    }

    public static void GetRequestList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.REQUEST_LIST, null, false);
    }

    /// <summary>
    /// num defaults to 1 when the caller gives no count.
    /// </summary>
    public static void GiveItem(long playerID, int num = 1)
    {
        UIWaiting.Show();
        UIGuildNetVo.GiveCVo vo = new UIGuildNetVo.GiveCVo();
        vo.playerId = playerID;
        vo.num = num;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GIVE_ITEM, vo, false);
    }

    public static void ReciveGive()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.RECIVE_GIVE, null, false);
    }

    public static void AddRequest(int itemid)
    {
        UIWaiting.Show();
        UIGuildNetVo.AddRequestCVo vo = new UIGuildNetVo.AddRequestCVo();
        vo.itemId = itemid;
        // The requested count is always the configured WorldRule.guild_heroPiece_maxNum, so
        // callers choose only the item.
        vo.num = WorldRule.guild_heroPiece_maxNum;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.ADD_REQUEST, vo, false);
    }

    public static void GetEventList()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_EVENT_LIST, null, false);
    }

    //公会升级
    public static void GuildUpLevel()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.ADD_UNION_LEVEL, null, false);
    }

    //请求领取
    public static void GetPick()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.ADD_PICK, null, false);
    }

    //请求世界树
    public static void GetWorTreeInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_UNION_TREE_INFO, null, false);
    }

    //请求世界树升级
    public static void WorldTreeUpLevel()
    {
        UIWaiting.Show();    
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.UPDATE_WORLD_TREE,null,false);
    }

    //世界树施肥，浇水
    public static void FeedTree(int type)
    {
        UIWaiting.Show();
        // UIGuildTreeLogic calls this with 0 for its first button and 1 for its second, after a
        // diamond check.
        UIGuildNetVo.FertilizationCVo vo = new UIGuildNetVo.FertilizationCVo();
        vo.type = type; //type：0为普通浇水，1为高级浇水
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.ADD_WATER_FERTILIZED, vo , false);
    }

    //熔火炉免费或付费加速
    public static void UseSmelte(int type)
    {
        UIWaiting.Show();
        // type is passed on unchanged; the free or paid choice is decided by the caller's value.
        UIGuildNetVo.SmeltCVo vo = new UIGuildNetVo.SmeltCVo();
        vo.type = type;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.REQUEST_USE_SMELTE, vo, false);
    }

    //熔火炉领取
    public static void GetSmelteReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.REQUEST_GET_SMELTE_REWARD, null, false);
    }

    //熔火炉信息
    public static void GetSmelteInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_SMELTE_INFO, null, false);
    }

    //熔火炉升级
    public static void SmeleteUpLevel()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.REQUEST_UPDATE_SMELTE, null, false);
    }

    //祈祷殿升级
    public static void TempleUpLevel()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.UPDATE_TEMPLE, null, false);
    }

    //祈祷
    public static void Pray(int prayID)
    {
        UIWaiting.Show();
        UIGuildNetVo.UnionPrayCVo vo = new UIGuildNetVo.UnionPrayCVo();
        vo.prayId = prayID;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.PRAY, vo, false);
    }

    //祈祷殿数据
    public static void GetTempleInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_TEMPLE_INFO, null, false);
    }

    //boss信息
    public static void GetBossInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_BOSS_INFO, null, false);
    }

    //召唤boss
    public static void CallBoss(int bossID)
    {
        UIWaiting.Show();
        UIGuildNetVo.CallBossCVo vo = new UIGuildNetVo.CallBossCVo();
        vo.bossId = bossID;
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.CALL_BOSS, vo, false);
    }

    //开始战斗
    public static void BattleBoss()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.BATTLE_BOSS, null, false);

    }

    //请求伤害排名
    public static void GetDamageRank()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.UNION, (int)UIGuildCmd.GET_DAMAGE_RANK, null, false);
    }
}
