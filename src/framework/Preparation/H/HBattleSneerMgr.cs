/*
 * Sends robot taunts in JJC fights. It registers itself in HBattleDataMgr.mgrList and, after Init,
 * listens for side changes. A taunt is scheduled either on our turn or in reply to a pushed taunt,
 * each with a random delay and with the chance WorldRule.robot_sneer_rate. Dispose cancels pending
 * taunts and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

/// <summary>
/// 嘲讽管理
/// </summary>
public class HBattleSneerMgr : PureSingleton<HBattleSneerMgr>, IDispose
{
    public HBattleSneerMgr()
    {
        PureSingleton<HBattleDataMgr>.instance.mgrList.Add(this);
    }
    
    public void Init()
    {
        MessageCenter.AddMessage(EMessage.Battle_Group_Change, BattleGroupChange);
    }

    void BattleGroupChange()
    {  
        // Only JJC battles go on; every other type, RANK_ARENA included, returns here.
        if(!PureSingleton<HBattleDataMgr>.instance.IsBattleing
            || PureSingleton<HBattleDataMgr>.instance.mapInfo.battleType != EBattleType.JJC
			|| PureSingleton<HBattleDataMgr>.instance.mapInfo.battleType == EBattleType.RANK_ARENA
			)
		{ 
			return;
		}

		if(PureSingleton<HBattleDataMgr>.instance.curGroupId == PureSingleton<HBattleDataMgr>.instance.mapInfo.GetOurGroupId())
		{
			// isSponsor allows one scheduled taunt per turn of ours. Integer Random.Range(10, 40)
			// gives 10 to 39, so the delay is 10000 to 39000.
			if (IsSendSneer && !isSponsor)
			{
				//每回合都有可能机器人发嘲讽
				HBattleMap.scaleTimeMgr.DoOnce(UnityEngine.Random.Range(10, 40) * 1000, SponsorSneer, true);
			}
		}
		else
		{ 
			// On the other side's turn the flag is reset and any pending taunt is cancelled.
			isSponsor = false;
            HBattleMap.scaleTimeMgr.RemoveHandler(SponsorSneer);
		}
    }

    /// <summary>
    /// 主动发起嘲讽,同种情况下也会有可能玩家发送
    /// </summary>
    public void SponsorSneer()
    {
        isSponsor = true;

        SendSneer();
    }

    private bool isSponsor;
    private int count;

    /// <summary>
    /// 被动推送嘲讽
    /// </summary>
    public void PushSneer()
    {
        // count grows only when a reply is actually sent, so replies still waiting on the timer
        // are not counted toward the limit of 3.
        if (IsSendSneer && count < 3)
        {
            if (PureSingleton<HBattleDataMgr>.instance.mapInfo.battleType == EBattleType.JJC
			|| PureSingleton<HBattleDataMgr>.instance.mapInfo.battleType == EBattleType.RANK_ARENA)
			{ 
                HBattleMap.scaleTimeMgr.DoOnce(UnityEngine.Random.Range(3, 10) * 1000, PushSendSneer, true);
			}
        }
    }

    public void PushSendSneer()
    {
        count++;

        SendSneer();
    }
    
    
    /// <summary>
    /// 发送嘲讽(机器人)
    /// </summary>
    public void SendSneer()
    {
        if (PureSingleton<HBattleDataMgr>.instance.mapInfo == null)
        {
            return;
        }

        BattleGroupSVo enemy = PureSingleton<HBattleDataMgr>.instance.mapInfo.GetInitPushVo().enemy;

        List<ExpressionCfg> list = ExpressionCfgHelper.instance.GetByType(ExpressionType.Battle);
        // A random battle expression is picked; the taunt carries the enemy group's id and icon.
        ExpressionCfg expressionCfg = list[UnityEngine.Random.Range(0, list.Count)];

        if (enemy == null || expressionCfg == null)
        {
            return;
        }

        PushTauntSVo tauntSVo = new PushTauntSVo();
        tauntSVo.groupId = enemy.groupId;
        tauntSVo.icon = enemy.icon;
        tauntSVo.expressionId = expressionCfg.id;

        MessageCenter.PostMessage(EMessage.Battle_Push_Taunt, tauntSVo);
    }
   
    public bool IsSendSneer
    {
        get
        {
            // Each read rolls a new number, so two reads can disagree.
            return UnityEngine.Random.Range(0f, 1f) < WorldRule.robot_sneer_rate;
        }
    }
    
    public void Dispose()
    {
        count = 0;

        HBattleMap.scaleTimeMgr.RemoveHandler(SponsorSneer);
        HBattleMap.scaleTimeMgr.RemoveHandler(PushSendSneer);

        MessageCenter.RemoveMessage(EMessage.Battle_Group_Change, BattleGroupChange);
    }
}
