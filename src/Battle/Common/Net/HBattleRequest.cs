/*
 * Builds battle request objects and sends them to the server on the battle module of GameSocket,
 * with one static method per command. Every method shows the waiting UI before it sends, and the
 * reception handler hides it again when any battle message arrives. Every method except OnPass
 * logs its request as JSON first. CardMove, UseSkill and CardRoundOver send nothing once the
 * battle data manager reports that the battle is no longer running, and Surrender clears that flag
 * itself. The last start-battle payload is kept in a static field so the parameterless StartBattle
 * can resend it after a reconnect.
 */
using battle;
using System.Collections.Generic;

public class HBattleRequest
{
    /// <summary>
    /// Holds the payload last sent by the list-taking StartBattle. It stays null until that
    /// overload has run, and while it is null the reconnect overload logs an error and sends
    /// nothing.
    /// </summary>
    static private StartBattleCVo _sceneCVo;

    /// <summary>
    /// 请求进入战斗
    /// </summary>
    static public void EnterBattleScene(EBattleType battleType,List<long> cardList)
    {
        UIWaiting.Show();
        // The friend id is 0 when no friend card is set, and 0 also skips the trimming below.
        long friendId = PureSingleton<UIPresetTeamMgr>.instance.FriendCard == null ? 0 : PureSingleton<UIPresetTeamMgr>.instance.FriendCard.FriendId;
        // The group is trimmed only when a friend is set and the list has five or more cards. For
        // example, six cards become the first four, and a list of four or fewer is sent as is.
        // GetRange builds a new list, so the caller's list is left unchanged.
        if (friendId != 0 && cardList.Count >= 5)
        {
            cardList = cardList.GetRange(0, 4);
        }
        EnterBattleSceneCVo enterBattleSceneCVo = new EnterBattleSceneCVo()
        {
            battleType = (int)battleType,
            group = cardList,
            playerId = friendId,
        };

        OutLog.BattleLog(string.Format("-----请求进入战斗场景;EnterBattleSceneCVo:{0}", Util.ToJson(enterBattleSceneCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.ENTER_BATTLE_SECNE, enterBattleSceneCVo);
    }

    /// <summary>
    /// 请求开始战斗
    /// </summary>
    static public void StartBattle(List<battle.BattleCardVo> ourarmy, List<battle.BattleCardVo> enemy, List<battle.BattleDeleteVo> deleteVo=null)
    {
        UIWaiting.Show();
        // The payload is stored before it is sent, so a reconnect resends this same wave data.
        // deleteVo defaults to null.
        StartBattleCVo startBattle = _sceneCVo = new StartBattleCVo() { ourarmy = ourarmy, enemy = enemy, deleteVo = deleteVo };
        
        OutLog.BattleLog(string.Format("-----请求开始战斗，当前波数据;StartBattleCVo:{0}", Util.ToJson(startBattle)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.STARTBATTLE, startBattle);
    }

    /// <summary>
    /// 断线重连时请求开始战斗
    /// </summary>
    static public void StartBattle()
    {
        // Without an earlier StartBattle there is nothing to resend, so the method returns before
        // the waiting UI is shown.
        if(_sceneCVo == null)
        {
            OutLog.LogError("-----断线重连后，请求开始战斗，请求数据为空，请检查。");
            return;
        }
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----断线重连后，请求开始战斗，当前波数据;StartBattleCVo:{0}", Util.ToJson(_sceneCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.STARTBATTLE, _sceneCVo);
    }

    /// <summary>
    /// 请求卡牌的移动
    /// </summary>
    /// <param name="nodes">卡牌移动到的目标格子</param>
    static public void CardMove(int groupId,long mCardId, List<Point2> nodes, bool isMove)
    {
        //已经不处于战斗了
        if (!HBattleDataMgr.instance.IsBattleing) { return; }

        CardMoveCVo cardMoveCVo = new CardMoveCVo()
        {
            groupId = groupId,
            cardId = mCardId,
            paths = nodes,
            isMove = isMove
        };

        // The waiting UI is shown only after the in-battle check passes, so a dropped request
        // never leaves a waiting screen open.
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----向服务端请求,卡牌移动;CardMoveCVo:{0}", Util.ToJson(cardMoveCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.CARD_MOVE, cardMoveCVo);
    }


    /// <summary>
    /// 请求使用技能
    /// </summary>
    /// <param name="attacks">攻击范围</param>
    /// <param name="x">当前选择释放技能的中心坐标x</param>
    /// <param name="y">当前选择释放技能的中心坐标y</param>
    /// <param name="groupId">当前出手卡牌的groupId</param>
    static public void UseSkill(List<AttackVo> attacks, int x, int y, int groupId)
    {
        //已经不处于战斗了
        if (!HBattleDataMgr.instance.IsBattleing) { return; }

        // The skill's attack list and its chosen centre cell are sent exactly as given, together
        // with the acting group.
        UseSkillCVo useSkillCVo = new UseSkillCVo()
        {
            attacks = attacks,
            x = x,
            y = y,
            groupId = groupId,
        };
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----向服务端请求,使用技能;UseSkillCVo:{0}", Util.ToJson(useSkillCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.USE_SKILL, useSkillCVo);
    }

    /// <summary>
    /// 请求卡牌回合结束
    /// </summary>
    static public void CardRoundOver(int groupId, long cardId)
    {
        //已经不处于战斗了
        if (!HBattleDataMgr.instance.IsBattleing) { return; }

        battle.CardRoundEndCVo cardRoundEndCVo = new battle.CardRoundEndCVo() { groupId = groupId, cardId = cardId };
        UIWaiting.Show();
        OutLog.BattleLog(string.Format("-----向服务端请求,卡牌回合结束;CardRoundEndCVo:{0}", Util.ToJson(cardRoundEndCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.CARD_ROUND_OVER, cardRoundEndCVo);
    }

    /// <summary>
    /// Sends an expression for the group. Unlike the move, skill and round-over requests, it does
    /// not check whether the battle is still running.
    /// </summary>
    static public void SendExpression(int groupId, int expressionId)
    {
        UIWaiting.Show();
        battle.SendExpressionCVo vo = new battle.SendExpressionCVo()
        {
            groupId = groupId,
            expressionId = expressionId
        };
        OutLog.BattleLog(string.Format("-----向服务端请求,发送嘲讽表情;SendExpressionCVo:{0}", Util.ToJson(vo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.SEND_EXPRESSION, vo);
    }

    /// <summary>
    /// 请求投降
    /// </summary>
    static public void Surrender(int groupId)
    {
        UIWaiting.Show();
        // The in-battle flag is cleared before the reply arrives, so any move, skill or round-over
        // request after this is dropped on the client.
        HBattleDataMgr.instance.IsBattleing = false;
        SurrenderCVo surrenderCVo = new SurrenderCVo() { groupId = groupId };
        OutLog.BattleLog(string.Format("-----向服务端请求,发起投降;SurrenderCVo:{0}", Util.ToJson(surrenderCVo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.SURRENDER, surrenderCVo);
    }

    /// <summary>
    /// Requests the replay with the given video id. On a zero result the reception passes the reply
    /// to the replay manager.
    /// </summary>
    static public void ReplayBattle(string videoId)
    {
        UIWaiting.Show();
        battle.ReplayBattleCVo vo = new battle.ReplayBattleCVo()
        {
            videoId = videoId
        };
        OutLog.BattleLog(string.Format("-----向服务端请求,查看战报;ReplayBattleCVo:{0}", Util.ToJson(vo)));
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.REPLAY_BATTLE, vo);
    }

    /// <summary>
    /// Sends PASS_LEVEL with no body and without logging. On a zero result the reception marks the
    /// battle as skipped and hides the skip panel.
    /// </summary>
    static public void OnPass()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Battle, (int)EBattleCmd.PASS_LEVEL, null);
    }

    /// <summary>
    /// Shortcut to the map info held by the battle data manager singleton.
    /// </summary>
    static private HBattleMapInfo mapInfo { get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; } }
}
