/*
 * Drives a battle from its opening to its result screens by chaining callbacks: prelude or
 * pre-battle plot, enemy and ally entrance, the start request to the server, the win-flag camera
 * tour, the Ready Fight panel and finally StartBattle. Most branches depend on mapInfo.battleType
 * and currWave, so Main first waves take plot and panel paths while other cases summon hidden
 * actors. The end-of-battle pushes store the result in passVo, which BattleEndPlot and
 * PopUpEndPanel read later. The constructor also listens for plot and battling messages to toggle
 * the battle HUD.
 */
using battle;
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 战斗流程管理器
/// </summary>
public class HBattleProcessMgr : PureSingleton<HBattleProcessMgr>
{
    /// <summary>
    /// Both subscriptions share one handler, which ignores the posted bool and recomputes
    /// visibility from the current state.
    /// </summary>
    public HBattleProcessMgr()
    {
        MessageCenter.AddMessage<bool>(EMessage.Battle_Play_Plot, ShowAndHideActionArea);
        MessageCenter.AddMessage<bool>(EMessage.Battle_Battleing, ShowAndHideActionArea);
    }

    /// <summary>
    /// 播放战斗开始动画
    /// </summary>
    public void PlayPrelude()
    {
        // Only Main battles open the prelude panel. Every other type skips straight to the
        // map-load plot step.
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattlePrelude);
        }
        else
        {
            PlayPlotMapLoad();
        }
    }

    /// <summary>
    /// 播放战前剧情
    /// </summary>
    public void PlayPlotMapLoad()
    {
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main)
        {
            // PlayShowAnimation is passed as the completion callback, so the entrance animation
            // starts only after the plot ends.
            HBattlePlotMgr.instance.StartPlot(HBattleDataMgr.instance.mapInfo.levelId, EPlotCondition.MapLoad, PlayShowAnimation);
        }
        else
        {
            PlayShowAnimation();
        }
    }

    /// <summary>
    /// 播放第二波开始剧情
    /// </summary>
    public void PlayPlotSecondStart()
    {
        // The wave-start plot runs only when one is configured for this level. All actors are
        // hidden before it starts, and PlayShowAnimation resumes the chain afterwards.
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main &&
                HBattlePlotMgr.instance.ContainsPlot(HBattleDataMgr.instance.mapInfo.levelId, EPlotCondition.SecondStart))
        {
            HBattleActorUtil.HideAllActor();
            HBattlePlotMgr.instance.StartPlot(HBattleDataMgr.instance.mapInfo.levelId, EPlotCondition.SecondStart, PlayShowAnimation);
        }
        else
        {
            PlayShowAnimation();
        }
    }


    /// <summary>
    /// 播放胜利剧情
    /// </summary>
    public void PlayPlotWin()
    {
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main)
        {
            HBattleActorUtil.HideAllActor();
            // PopUpEndPanel is the plot's completion callback, so the result panel waits for the
            // victory plot to finish.
            HBattlePlotMgr.instance.StartPlot(HBattleDataMgr.instance.mapInfo.levelId, EPlotCondition.Win, PopUpEndPanel);
        }
        else
        {
            PopUpEndPanel();
        }
    }

    /// <summary>
    /// 播放入场动画
    /// </summary>
    public void PlayShowAnimation()
    {
        // Main wave 1 skips the enemy entrance. Otherwise the hidden enemies are connected and
        // summoned; 800 ms after the summon callback, the hidden list is cleared and the ally
        // entrance follows. Any exception is logged and the chain still continues with the ally
        // step.
        try
        {
            if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main && HBattleDataMgr.instance.currWave == 1)
            {
                PlayShowOurAnimation();
            }
            else
            {
                //连接敌人
                HBattleActorMgr.instance.ConnectToEnemy(HBattleActorMgr.instance.enemyHideList, false);
                HBattleSummonActor hBattleSummon = new HBattleSummonActor();
                hBattleSummon.Summon(HBattleActorMgr.instance.enemyHideList, () =>
                {
                    HBattleMap.timeMgr.DoOnce(800, () =>
                    {
                        // Clearing waits for the summon callback because the same list object was
                        // handed to Summon.
                        HBattleActorMgr.instance.enemyHideList.Clear();
                        PlayShowOurAnimation();
                    });
                }, true, 100);
            }
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
            PlayShowOurAnimation();
        }
    }


    /// <summary>
    /// Mirrors PlayShowAnimation for our side. Hidden roles are connected and summoned, and 500 ms
    /// after the summon finishes, the list is cleared and RequestStartBattle runs. Main wave 1 goes
    /// straight to the request, and errors also fall through to it.
    /// </summary>
    private void PlayShowOurAnimation()
    {
        try
        {
            if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main && HBattleDataMgr.instance.currWave == 1)
            {
                RequestStartBattle();
            }
            else
            {
                //连接角色
                HBattleActorMgr.instance.ConnectToRole(HBattleActorMgr.instance.roleHideList, false);
                HBattleSummonActor hBattleSummon = new HBattleSummonActor();
                hBattleSummon.Summon(HBattleActorMgr.instance.roleHideList, () =>
                {
                    HBattleMap.timeMgr.DoOnce(500, () =>
                    {
                        HBattleActorMgr.instance.roleHideList.Clear();
                        RequestStartBattle();
                    });
                }, true, 300);
            }
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
            RequestStartBattle();
        }
    }


    /// <summary>
    /// 发起战斗请求
    /// </summary>
    public void RequestStartBattle()
    {
        // JJC, FriendPk and RANK_ARENA battles send no start request and go directly to
        // ReceptionStartBattle. All other types go through HBattleRequest.StartBattle.
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.JJC
            || HBattleDataMgr.instance.mapInfo.battleType == EBattleType.FriendPk || 
			HBattleDataMgr.instance.mapInfo.battleType == EBattleType.RANK_ARENA
			)//竞技场不开启战斗
        {
            ReceptionStartBattle();
        }else
        {
            try
            {
                if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main)
                {
                    //充能角色的卡组发给服务器
                    List<BattleCardVo> roleList = HBattleActorMgr.instance.GetChargeRoleBattleCardVo();
                    //充能敌人的卡组发给服务器
                    List<BattleCardVo> enemyList = HBattleActorMgr.instance.GetChargeEnemyBattleCardVo();

                    // On ProtectAthanasy maps, the protect card created here joins the role list
                    // sent with the charged roles.
                    BattleCardVo protectCard = GetProtectCard();
                    if (protectCard != null)
                    {
                        roleList.Add(protectCard);
                    }

                    // The third argument lists actors removed between the old and new card lists.
                    // Building it also deletes them from mapInfo and clears both hidden lists.
                    HBattleRequest.StartBattle(roleList, enemyList,
                        GetChangeDeleteList(HBattleActorMgr.instance.GetRoleBattleCardVo(), HBattleActorMgr.instance.GetEnemyBattleCardVo()));
                }
                else if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Branch)
                {
                    // Branch battles send only the protect card, if there is one, and no enemy or
                    // deletion data.
                    List<BattleCardVo> roleList = new List<BattleCardVo>();
                    BattleCardVo protectCard = GetProtectCard();
                    if (protectCard != null)
                    {
                        roleList.Add(protectCard);
                    }
                    HBattleRequest.StartBattle(roleList, null, null);
                }
                else
                {
                    // Other types send nothing on the first wave and only the charged enemy cards
                    // on later waves.
                    if (HBattleDataMgr.instance.currWave == 1)
                    {
                        HBattleRequest.StartBattle(null, null, null);
                    }
                    else
                    {
                        //充能敌人的卡组发给服务器
                        List<BattleCardVo> enemyList = HBattleActorMgr.instance.GetChargeEnemyBattleCardVo();
                        HBattleRequest.StartBattle(null, enemyList, null);
                    }
                }
            }
            catch (Exception e)
            {
                // On any error the request is still sent, with all three lists null.
                OutLog.LogError(e.Message, e.StackTrace);
                HBattleRequest.StartBattle(null, null, null);
            }

        }
    }

    /// <summary>
    /// 接收开战请求
    /// </summary>
    public void ReceptionStartBattle()
    {
        // Win flags are placed and toured only on the first wave, and CreateFlag receives
        // PlayReadyFight as its finish handler.
        if (HBattleDataMgr.instance.currWave == 1)
        {
            //先创建胜利标志，之后再进行战斗
            HBattleWinFlagMgr.instance.CreateFlag(PlayReadyFight);
        }
        else
        {
            PlayReadyFight();
        }
    }


    /// <summary>
    /// 播放战斗Ready Fight动画
    /// </summary>
    public void PlayReadyFight()
    {
        // The Ready Fight panel appears only on the first wave of a battle that is not a
        // reconnection. Reconnections and later waves start immediately.
        if (!HBattleDataMgr.instance.mapInfo.reconnection && HBattleDataMgr.instance.currWave == 1)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ReadyFight);
        }
        else
        {
            StartBattle();
        }
    }


    /// <summary>
    /// 真实开始战斗，包括UI上所有的操作
    /// </summary>
    public void StartBattle()
    {
        // Clears the active actor and marks the battle as running, which ShowAndHideActionArea
        // reads, before the start guide and the first-move registration.
        HBattleDataMgr.instance.SetActivityActor(null, false);
        HBattleDataMgr.instance.IsBattleing = true;
        UIGuideDataMgr.instance.BattleStartGuide();

        //注册先手卡牌信息
        HBattleDataMgr.instance.SetOffensiveCardId(mapInfo.offensiveGroupId, mapInfo.offensiveCardId);
    }

    /// <summary>
    /// 切换波次
    /// </summary>
    public void SwitchWave(int wave)
    {
        // The wave change is applied to mapInfo now, while the second-wave plot check is deferred
        // by one frame through the timer manager.
        HBattleDataMgr.instance.mapInfo.SwitchWave(wave);

        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, PlayPlotSecondStart);
    }

    /// <summary>
    /// Last normal battle result, kept for the delayed BattleEndPlot and PopUpEndPanel. Both read
    /// it, so PushCommonBattleEnd must run before them.
    /// </summary>
    private NormalBattleEndSVo passVo;
    /// <summary>
    /// 推送普通战斗结束
    /// </summary>
    /// <param name="mPassVo"></param>
    public void PushCommonBattleEnd(NormalBattleEndSVo mPassVo)
    {
        passVo = mPassVo;

        HBattleDataMgr.instance.IsBattleing = false;

        HBackMainCityMgr.instance.battleType = passVo.battleType;

        // Sweeps skip the end plot and the FinishFight panel and open the reward view at once.
        // Other battles wait one second before BattleEndPlot.
        if (mPassVo.isSweep)
        {
            ShowWinPanel(passVo);
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.DoOnce(1000, BattleEndPlot);
        }


    }

    private void BattleEndPlot()
    {
        // The victory plot plays only when our group won and the battle was not skipped. Losses
        // and skipped wins go straight to the end panel.
        if (passVo.winnerGroup == HBattleDataMgr.instance.mapInfo.GetOurGroupId() && !HBattleDataMgr.instance.IsSkip)
        {
            UIGuideDataMgr.instance.CheckPassLevelBack(HBattleDataMgr.instance.mapInfo.levelId, HBattleDataMgr.instance.mapInfo.battleType);
            PlayPlotWin();
        }
        else
        {
            PopUpEndPanel();
        }
    }

    /// <summary>
    /// Shows FinishFight for two seconds, then picks the outcome view. A win opens the win or
    /// reward view except in RANK_ARENA, and a loss opens BattleFail except in RANK_ARENA.
    /// RANK_ARENA always opens its record panel, whatever the result. These arena checks read
    /// UIPresetTeamMgr's battleType rather than mapInfo's.
    /// </summary>
    public void PopUpEndPanel()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FinishFight);
        TimerBaseManager<TimerManager>.instance.DoOnce(2000, () =>
        {
        MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FinishFight);

        if (passVo.winnerGroup == HBattleDataMgr.instance.mapInfo.GetOurGroupId())
        {
            UIGuideDataMgr.instance.CheckPassLevelBack(HBattleDataMgr.instance.mapInfo.levelId, HBattleDataMgr.instance.mapInfo.battleType);
            if (UIPresetTeamMgr.instance.battleType != EBattleType.RANK_ARENA)//竞技场胜利不弹任何界面
            {
                ShowWinPanel(passVo);
            }
            UIGuideDataMgr.instance.BattlePassLevelGuide();
        }
        else
        {
            if (UIPresetTeamMgr.instance.battleType != EBattleType.RANK_ARENA) //竞技场失败不弹任何界面
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleFail);
        }

        if (UIPresetTeamMgr.instance.battleType == EBattleType.RANK_ARENA)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCRankRecode);
        }
        });
    }


    /// <summary>
    /// A result without cards opens BattleRecode with only myReward. A result with cards opens
    /// BattleWin with the whole result object.
    /// </summary>
    private void ShowWinPanel(NormalBattleEndSVo passVo)
    {

        if (passVo.cardList == null || passVo.cardList.Count == 0)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleRecode, 
                new UIFramework.PanelData(passVo.myReward, false));
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleWin,new UIFramework.PanelData(passVo));
        }

    }

    /// <summary>
    /// Shortcut to the shared battle map info, read from HBattleDataMgr on each access.
    /// </summary>
    public HBattleMapInfo mapInfo
    {
        get { return HBattleDataMgr.instance.mapInfo; }
    }

    /// <summary>
    /// 获取需要删除的列表
    /// </summary>
    /// <param name="newRoleList"></param>
    /// <param name="newEnemyList"></param>
    /// <returns></returns>
    private List<BattleDeleteVo> GetChangeDeleteList(List<BattleCardVo> newRoleList, List<BattleCardVo> newEnemyList)
    {
        try
        {
            // An old card becomes a deletion when no new card shares its cardId, and every hidden
            // actor is added as well. For example, old roles 1, 2, 3 with new roles 1, 3 and
            // hidden role 5 give deletions for 2 and 5. The deletions are removed from mapInfo
            // only after both scans, and an empty result is returned as null.
            List<BattleDeleteVo> result = new List<BattleDeleteVo>();

            List<BattleCardVo> oldRoleList = mapInfo.GetRoleCardList();
            List<BattleCardVo> oldEnemyList = mapInfo.GetEnemyCardList();
            oldRoleList.ForEach((oldCardVo) =>
            {
                if (newRoleList.Find((vo) => { return vo.cardId == oldCardVo.cardId; }) == null)
                {
                    result.Add(new BattleDeleteVo() { battleId = oldCardVo.cardId, groupId = oldCardVo.groupId });
                }
            });
            HBattleActorMgr.instance.roleHideList.ForEach((actor) =>
            {
                result.Add(new BattleDeleteVo() { battleId = actor.actorInfo.cardId, groupId = actor.actorInfo.groupId });
            });
            // Clearing here means each hidden actor is reported once, even if this method runs
            // again.
            HBattleActorMgr.instance.roleHideList.Clear();


            oldEnemyList.ForEach((oldCardVo) =>
            {
                if (newEnemyList.Find((vo) => { return vo.cardId == oldCardVo.cardId; }) == null)
                {
                    result.Add(new BattleDeleteVo() { battleId = oldCardVo.cardId, groupId = oldCardVo.groupId });
                }
            });
            HBattleActorMgr.instance.enemyHideList.ForEach((actor) =>
            {
                result.Add(new BattleDeleteVo() { battleId = actor.actorInfo.cardId, groupId = actor.actorInfo.groupId });
            });
            HBattleActorMgr.instance.enemyHideList.Clear();

            //移除战斗数据内的数据
            result.ForEach((deleteVo) =>
            {
                mapInfo.DeleteActorInfo(deleteVo.groupId, deleteVo.battleId);
            });

            return result.Count == 0 ? null : result;
        }
        catch (Exception e)
        {
            // A failure returns null, so the start request goes out without a deletion list.
            OutLog.LogError("解析删除列表时报错，需检查代码" + e.Message, e.StackTrace);
            return null;
        }
    }

    /// <summary>
    /// 控制全局的动作区域显示或隐藏
    /// </summary>
    /// <param name="value"></param>
    private void ShowAndHideActionArea(bool value)
    {
        // The posted bool is ignored. Everything is hidden while no battle is running or a plot is
        // playing. Otherwise head, camera and settings are shown, and action and chat are shown
        // only outside replays.
        if (!HBattleDataMgr.instance.IsBattleing || HBattlePlotMgr.instance.isPlaying)
        {
            MessageCenter.PostMessage(EMessage.Battle_UI_Action_ShowOrHide, false);
            MessageCenter.PostMessage(EMessage.Battle_UI_Head_ShowOrHide, false);
            MessageCenter.PostMessage(EMessage.Battle_UI_Camera_ShowOrHide, false);
            MessageCenter.PostMessage(EMessage.Battle_UI_Set_ShowOrHide, false);
            MessageCenter.PostMessage(EMessage.Battle_UI_Chat_ShowOrHide, false);
        }
        else
        {
            if (!HReplayBattleMgr.instance.replay)
            {
                MessageCenter.PostMessage(EMessage.Battle_UI_Action_ShowOrHide, true);
                MessageCenter.PostMessage(EMessage.Battle_UI_Chat_ShowOrHide, true);
            }

            MessageCenter.PostMessage(EMessage.Battle_UI_Head_ShowOrHide, true);
            MessageCenter.PostMessage(EMessage.Battle_UI_Camera_ShowOrHide, true);
            MessageCenter.PostMessage(EMessage.Battle_UI_Set_ShowOrHide, true);
        }

    }

    /// <summary>
    /// 判断是否是保护胜利，是则创建保护卡牌
    /// </summary>
    /// <returns></returns>
    private BattleCardVo GetProtectCard()
    {
        // Only ProtectAthanasy maps on wave 1 create a protect card. In the win args, [1] equal to
        // "0" means no card, [1] is otherwise parsed as an int for CreateBattleCardVo, and [2] is
        // a 1-based index into the player points, so "3" picks the third point.
        if (mapInfo.mapCfg.winCondition == EWinCondition.ProtectAthanasy &&
                HBattleDataMgr.instance.currWave == 1)
        {
            string[] ss = mapInfo.mapCfg.GetWinArg1Or2();
            if (ss[1] == "0")
            {
                return null;
            }
            try
            {
                Point3 point3 = mapInfo.mapCfg.GetPlayerPointA()[int.Parse(ss[2]) - 1];
                HBattleActor actor = HBattleActorUtil.CreateActor(
                    BattleCardVo.CreateBattleCardVo(HBattleActorUtil.npcCardId,
                        int.Parse(ss[1]), point3.x, point3.y, point3.z, ss[0]), true);
                HBattleSummonActor hBattleSummon = new HBattleSummonActor();
                hBattleSummon.Summon(actor, null, true, 500);
                return actor.actorInfo.GetBattleCardVo();
            }
            catch
            {
                // A parse failure, a bad point index or a creation error is logged with the raw
                // winArg and yields no card.
                OutLog.LogError("创建保护卡牌出错，胜利参数：" + mapInfo.mapCfg.winArg);
                return null;
            }
        }
        return null;
    }
    public void PushBattleEndBoss(BossBattleEndSVo battleEndBoss)
    {
        HBackMainCityMgr.instance.battleType = battleEndBoss.battleType;

        var bossInfoCfg = BaseCfgHelper<UnionBossCfgHelper, UnionBossCfg>.instance.GetCfg(battleEndBoss.bossId);
        // A missing boss or monster config falls back to the literal name BOSS instead of
        // throwing.
        var monsterCfg = bossInfoCfg == null ? null : BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(bossInfoCfg.monsterId);
        var bossName = monsterCfg == null ? "BOSS" : monsterCfg.name;

        string des = Language.text("battle_boss_damage", bossName, battleEndBoss.myDamage);
        // The final-blow line is appended only when a killer name is present.
        if (!string.IsNullOrEmpty(battleEndBoss.lastKillName))
        {
            des += "\n" + Language.text("battle_boss_final_impact", battleEndBoss.lastKillName, bossName);
        }
        // Confirming the dialog exits the battle.
        UIDialog.ShowOneBtn(des, "ui_Confirm", HBattleExitUtil.ExitBattle);
    }
    /// <summary>
    /// JJC results wait two seconds, show FinishFight for one second, then open JJCBattleResult
    /// with the full result.
    /// </summary>
    public void PushJJCBattleEnd(BattleEndSVo endVo)
    {
		HBattleDataMgr.instance.IsBattleing = false;

		HBackMainCityMgr.instance.battleType = EBattleType.JJC;

		TimerBaseManager<TimerManager>.instance.DoOnce(2000, () =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FinishFight);
            TimerBaseManager<TimerManager>.instance.DoOnce(1000, () =>
            {
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FinishFight);
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCBattleResult, new UIFramework.PanelData(endVo));
            });
        }); 
    }
    public void PushFriendPkBattleEnd(FriendPkBattleEndSVo friendPkVo)
    {
        HBattleDataMgr.instance.IsBattleing = false;
        HBackMainCityMgr.instance.battleType = EBattleType.FriendPk;
        // The initial text uses the arguments 1 and 2, and it is what the dialog shows if building
        // the real text throws.
        var str = Language.text("ui_battle_friendPk_win", 1, 2);
        try
        {
            if (friendPkVo.isDraw)
            {
                str = Language.text("ui_battle_friendPk_draw");
            }
            else
            {
                // Both names are looked up from the same winnerGroup id, one through
                // GetBattleGroupSVo and one through GetOrderBattleGroupSVo.
                var win = HBattleDataMgr.instance.mapInfo.GetBattleGroupSVo(friendPkVo.winnerGroup);
                var order = HBattleDataMgr.instance.mapInfo.GetOrderBattleGroupSVo(friendPkVo.winnerGroup);
                str = Language.text("ui_battle_friendPk_win", win.name, order.name);
            }
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
        UIDialog.ShowOneBtn(str, "ui_Confirm", HBattleExitUtil.ExitBattle);
    }
}
