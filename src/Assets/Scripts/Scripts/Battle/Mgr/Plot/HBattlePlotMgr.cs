/*
 * Runs a battle script (PlotCfg) one step at a time. StartPlot(level, condition) looks the script
 * up by a "level_condition" key during a battle. StartPlot(PlotCfg) is the editor path: it clears
 * the battlefield, places the script's actors and sets isPlotEdit. NextPlot takes stepList[index],
 * advances index and hands the step to ExecutePlotStep, which runs it through HBattlePlotAssist.
 * The following NextPlot comes from a scaled-timer delay or from a callback the step triggers, so
 * steps chain asynchronously rather than in a loop. Past the last step, PlotFinish clears the
 * flags, posts Battle_Play_Plot false and calls the finish handler.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 战斗剧情管理器
    /// </summary>
    public class HBattlePlotMgr : PureSingleton<HBattlePlotMgr>
    {
        /// <summary>
        /// Set only by the level-based StartPlot and invoked from PlotFinish.
        /// </summary>
        private Handler finishHandler;
        private PlotCfg plotCfg;
        public bool isPlaying = false; //是否在战斗剧情中
        public bool isPlotEdit = false; //是否编辑器编辑模式
        /// <summary>
        /// Position of the next step to run. NextPlot increments it before the step executes.
        /// </summary>
        private int index;

        public HBattlePlotMgr()
        {
            // HBattleMap's timers are created here if missing, because ExecutePlotStep and
            // HBattlePlotAssist.Teleport schedule work on HBattleMap.scaleTimeMgr.
            if (HBattleMap.timeMgr == null)
            {
                HBattleMap.timeMgr = new TimerManager();
            }

            if (HBattleMap.scaleTimeMgr == null)
            {
                HBattleMap.scaleTimeMgr = new TimerScaleManager();
            }
        }

        public void StartPlot(int level, EPlotCondition mCondition, Handler mFinishHandler)
        {
            // In skip mode this returns without calling mFinishHandler.
            if(PureSingleton<HBattleDataMgr>.instance.IsSkip){ return; }
            finishHandler = mFinishHandler;
            // For example, level 101 with a condition whose value is 2 gives the key "101_2". When
            // no script matches, PlotFinish runs at once, so the caller's handler still fires.
            plotCfg = BaseCfgHelper<PlotCfgHelper, PlotCfg>.instance.GetCfg(level + "_" + (int) mCondition);
            if (plotCfg == null)
            {
                PlotFinish();
                return;
            }

            isPlaying = true;
            // Paired with the false message posted in PlotFinish.
            MessageCenter.PostMessage(EMessage.Battle_Play_Plot, true);
            index = 0;
            OutLog.PlotLog("开始剧情，剧情列表长度:", plotCfg.stepList.Count);
            NextPlot();
        }

        public void StartPlot(PlotCfg mPlotCfg)
        {
            // The battlefield is cleared even when mPlotCfg turns out to be null.
            StopEditorPlot();
            plotCfg = mPlotCfg;
            if (plotCfg == null)
            {
                OutLog.LogError("请先加载一段剧情");
                return;
            }

            ShowLocalCard();
            isPlaying = true;
            isPlotEdit = true;
            index = 0;
            OutLog.PlotLog("开始剧情，剧情列表长度:", plotCfg.stepList.Count);
            NextPlot();
        }

        public void StopEditorPlot()
        {
            // Moves index past the end of any script shorter than 999 steps. A NextPlot that fires
            // afterwards then sees index >= count. After that, it disposes the actors, clears the
            // active actor and the role and enemy lists, and destroys every child of the battle
            // map transform.
            index = 999;
            PureSingleton<HBattleActorMgr>.instance.Dispose();
            PureSingleton<HBattleDataMgr>.instance.SetActivityActor(null, false);
            PureSingleton<HBattleDataMgr>.instance.mapInfo.roleList.Clear();
            PureSingleton<HBattleDataMgr>.instance.mapInfo.enemyList.Clear();
            HBattleMapUtil.GetBattleMapTf.DestroyChildren();
        }

        /// <summary>
        /// 播放下一条剧情
        /// </summary>
        private void NextPlot()
        {
            OutLog.PlotLog("下一条剧情，剧情剩余长度", plotCfg.stepList.Count - index);
            // An empty stepList finishes on the first call.
            if (index >= plotCfg.stepList.Count)
            {
                PlotFinish();
                return;
            }

            PlotCfgStep mPlotCfgStep = plotCfg.stepList[index];
            index++;
            // at records index after the increment. If the step throws and nothing has called
            // NextPlot in the meantime, the script moves on instead of stopping at the bad step.
            // If a callback already advanced index before the throw, calling again would skip a
            // step, so it is not called.
            int at = index;
            try
            {
                ExecutePlotStep(mPlotCfgStep);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
                if (index == at) NextPlot();
            }
        }

        /// <summary>
        /// 根据不同指令，逐个调用。
        /// </summary>
        private void ExecutePlotStep(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("播放单步剧情", plotCfgStep.plotType);
            // The script advances only through NextPlot, so each handled case either schedules it
            // after delayTime or hands it on as a callback. A plotType with no case schedules
            // nothing.
            switch (plotCfgStep.plotType)
            {
                case EPlotType.创建机甲:
                    HBattlePlotAssist.Summon(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.删除机甲:
                    HBattlePlotAssist.Remove(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.显示机甲:
                    HBattlePlotAssist.ShowActor(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.机甲移动:
                    // Here delayTime starts counting only when the move completes.
                    HBattlePlotAssist.Move(plotCfgStep, () =>
                    {
                        HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    });
                    break;
                case EPlotType.改变方向:
                    HBattlePlotAssist.ChangeDirection(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.播放动作:
                    HBattlePlotAssist.Action(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.播放特效:
                    HBattlePlotAssist.PlayFX(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.删除特效:
                    HBattlePlotAssist.RemoveFX(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.播放声音:
                    HBattlePlotAssist.PlaySound(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.播放背景音乐:
                    HBattlePlotAssist.MapChangeBGS(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.屏幕震动:
                    HBattlePlotAssist.Shapk(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.相机聚焦:
                    HBattlePlotAssist.MapSelectTarget(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.卡牌对话:
                    // Dialogue, narration, black-screen text and skill steps ignore delayTime. The
                    // next step starts when their panel or playback calls NextPlot.
                    HBattlePlotAssist.ShowText(plotCfgStep, NextPlot);
                    break;
                case EPlotType.剧情旁白:
                    HBattlePlotAssist.PlotNarratage(plotCfgStep, NextPlot);
                    break;
                case EPlotType.黑屏文字:
                    HBattlePlotAssist.BlackSceneAndText(plotCfgStep, NextPlot);
                    break;
                case EPlotType.传送机甲:
                    HBattlePlotAssist.Teleport(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.使用技能:
                    HBattlePlotAssist.UseSkill(plotCfgStep, NextPlot);
                    break;
                case EPlotType.添加Buff:
                    HBattlePlotAssist.AddBuff(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.移除Buff:
                    HBattlePlotAssist.RemoveBuff(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.改变基础数值:
                    HBattlePlotAssist.ChangeBaseValue(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.完全恢复:
                    HBattlePlotAssist.Recover(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.触发引导:
                    // In the editor the guide step is skipped with no delay.
                    if (isPlotEdit)
                    {
                        NextPlot();
                    }
                    else
                    {
                        HBattlePlotAssist.CallGuide(plotCfgStep, NextPlot);
                    }
                    break;
                case EPlotType.设置自动战斗:
                    HBattlePlotAssist.SetAuto(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.改变天气特效:
                    HBattlePlotAssist.ChangeWeatherEffect(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
                case EPlotType.恢复原天气特效:
                    HBattlePlotAssist.ResetWeatherEffect(plotCfgStep);
                    HBattleMap.scaleTimeMgr.DoOnce(plotCfgStep.delayTime, NextPlot);
                    break;
            }
        }

        /// <summary>
        /// 剧情播放完成
        /// </summary>
        private void PlotFinish()
        {
            // In skip mode the flags stay set and no finish message or handler is sent.
            if(PureSingleton<HBattleDataMgr>.instance.IsSkip){return;}
            
            OutLog.PlotLog("剧情播放完成");
            isPlaying = false;
            isPlotEdit = false;
            index = 0;
            MessageCenter.PostMessage(EMessage.Battle_Play_Plot, false);
            if (finishHandler != null)
            {
                finishHandler.Invoke();
            }
        }

        /// <summary>
        /// 检查是否存在指定剧情
        /// </summary>
        public bool ContainsPlot(int level, EPlotCondition mCondition)
        {
            // Uses the same key format as StartPlot, so it tells whether StartPlot would find a
            // script.
            return BaseCfgHelper<PlotCfgHelper, PlotCfg>.instance.GetCfg(level + "_" + (int) mCondition) != null;
        }

        /// <summary>
        /// 显示剧情中，本该出现的卡牌
        /// </summary>
        private void ShowLocalCard()
        {
            try
            {
                // The script id's part before '_' is the copy id; for example, "101_2" gives 101.
                // The map comes from the editor's selected MapId, not from the copy config.
                int copyBaseId = int.Parse(plotCfg.id.Split('_')[0]);
                CopyMainCfg copyMainCfg = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(copyBaseId);
                MapCfg mapCfg = BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(UIPlotEditFile.instance.MapId);

                if (!string.IsNullOrEmpty(plotCfg.roleIdList))
                {
                    string[] baseIdlist = plotCfg.roleIdList.Split(',');
                    for (int i = 0; i < baseIdlist.Length; i++)
                    {
                        // Role ids beyond the copy's playerStart count are ignored. playerStart
                        // values are 1-based: playerStart[i] = 1 selects GetPlayerPointA()[0]. The
                        // aliases "A1", "A2"… are what the script's modelAlias steps refer to.
                        if (i < copyMainCfg.playerStart.Count)
                        {
                            int baseId = int.Parse(baseIdlist[i]);
                            Point3 mPoint3 = mapCfg.GetPlayerPointA()[copyMainCfg.playerStart[i] - 1];
                            CreatePlotActor(baseId, "A" + (i + 1), mPoint3);
                        }
                    }
                }

                List<Point2> loadPointList = copyMainCfg.GetEnemyGroup1();
                for (int i = 0; i < loadPointList.Count; i++)
                {
                    // Each enemy entry holds a base id in x and a 1-based slot among the B points
                    // in y. A slot past the end is skipped. The alias number follows the list
                    // position, so if the second entry is skipped the third is still "B3".
                    if (loadPointList[i].y - 1 < mapCfg.GetPlayerPointB().Count)
                    {
                        int baseId = loadPointList[i].x;
                        Point3 mPoint3 = mapCfg.GetPlayerPointB()[loadPointList[i].y - 1];
                        CreatePlotActor(baseId, "B" + (i + 1), mPoint3);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception stops placement at that point. Actors already placed stay, and the
                // caller still starts the script.
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Places the actor directly, with false as CreateActor's second argument and no summon
        /// call. pos.z fills the direction slot, the same slot that Summon fills from the step's d.
        /// </summary>
        private void CreatePlotActor(int baseId, string alias, Point3 pos)
        {
            HBattleActorUtil.CreateActor(BattleCardVo.CreateBattleCardVo(HBattleActorUtil.npcCardId,
                baseId, pos.x, pos.y, pos.z, alias), false);
        }
    }
}
