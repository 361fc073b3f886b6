/*
 * Carries out single steps of a battle script. Each public static method takes one PlotCfgStep,
 * logs it as JSON, and usually resolves the actor named by modelAlias through the HBattleActorMgr
 * singleton before changing that actor, the camera, effects, sound, UI panels, stats or weather.
 * Methods that take a Handler either pass it on to something that finishes later or call it at
 * once when their actor or targets are missing, so the caller can wait before the next step. The
 * others return right away and leave the pacing to the caller. Camera focus goes through
 * SetActivityActor with the step's cameraFocus flag, or through a Battle_Camera_Focus message
 * carrying a position.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using Object = UnityEngine.Object;

namespace battle
{
    /// <summary>
    /// 新手引导辅助类
    /// </summary>
    public class HBattlePlotAssist
    {
        #region 指令全部集合

        /// <summary>
        /// Builds a card vo from the shared npcCardId, the step's modelId, its x/y position, its
        /// direction d and modelAlias. It creates the actor with true as the second argument and
        /// then summons it with the step's camera flag and 500 as the last argument. The alias set
        /// here is what later steps use to find this actor.
        /// </summary>
        public static void Summon(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("召唤指定名称的怪物出现", Util.ToJson(plotCfgStep));
            HBattleActor actor = HBattleActorUtil.CreateActor(BattleCardVo.CreateBattleCardVo(HBattleActorUtil.npcCardId,
                plotCfgStep.modelId, plotCfgStep.x, plotCfgStep.y, plotCfgStep.d, plotCfgStep.modelAlias), true);
            new HBattleSummonActor().Summon(actor, null, plotCfgStep.cameraFocus, 500);
        }

        public static void Remove(PlotCfgStep plotCfgStep)
        {
            // An alias with no actor does nothing. The focus message is posted before RemoveActor,
            // so it reads the position of an actor that still exists.
            OutLog.PlotLog("移除指定的怪物", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                if (plotCfgStep.cameraFocus)
                {
                    MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, actor.actorInfo.vector2);
                }

                HBattleActorUtil.RemoveActor(actor);
            }
        }

        public static void HideActor(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("隐藏指定的怪物", Util.ToJson(plotCfgStep));
            // modelAlias can name several actors separated by commas; for example, "A1,B2" hides
            // both. An alias with no hideable actor is skipped. With cameraFocus set, a message is
            // posted for each actor found, so the last one found is the last one posted.
            string[] list = plotCfgStep.modelAlias.Split(',');
            for (int i = 0; i < list.Length; i++)
            {
                HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasToHideTarget(list[i]);
                if (actor)
                {
                    if (plotCfgStep.cameraFocus)
                    {
                        MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, actor.actorInfo.vector2);
                    }
                    HBattleActorUtil.ShowHideActor(actor, false);
                }
            }
        }

        public static void ShowActor(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("显示指定的怪物", Util.ToJson(plotCfgStep));
            // The alias list works as in HideActor, but each actor is shown before its focus
            // message is posted.
            string[] list = plotCfgStep.modelAlias.Split(',');
            list.ForEach(t =>
            {
                HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasToShowTarget(t);
                if (actor)
                {
                    HBattleActorUtil.ShowHideActor(actor, true);
                    if (plotCfgStep.cameraFocus)
                    {
                        MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, actor.actorInfo.vector2);
                    }
                }
            });
        }

        public static void Move(PlotCfgStep plotCfgStep, Handler nextCallback)
        {
            OutLog.PlotLog("机体移动", Util.ToJson(plotCfgStep));
            // When the alias resolves, nextCallback goes to MoveAction and the caller's next step
            // waits for the move to finish. Otherwise it is called at once so the script does not
            // stall.
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                actor.actorMove.MoveAction(new Vector2(plotCfgStep.x, plotCfgStep.y), nextCallback, false);
            }
            else
            {
                nextCallback();
            }
        }

        public static void ChangeDirection(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("改变方向", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                // The integer d from the config is cast to EDirection with no range check.
                actor.actorInfo.d = (EDirection) plotCfgStep.d;
                actor.SetPositionChanged();
            }
        }

        public static void Action(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("播放动作", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                // The step's value is passed as the animation to play. This returns at once and
                // does not wait for the animation to end.
                actor.actorAnimator.PlayAnimation(plotCfgStep.value);
            }
        }

        public static void PlayFX(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("播放特效", Util.ToJson(plotCfgStep));
            if (plotCfgStep.cameraFocus)
            {
                MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, new Vector2(plotCfgStep.x, plotCfgStep.y));
            }

            // The effect is placed at the step's x/y. The camera message, when requested, is
            // posted before the effect starts.
            Transform newFx = HSkillUtil.PlayFx(plotCfgStep.value, new Vector2(plotCfgStep.x, plotCfgStep.y));
            if (newFx)
            {
                // With alias "A1" and value "fx01", the node is named "A1fx01". RemoveFX rebuilds
                // that same name to find it.
                newFx.name = plotCfgStep.modelAlias + plotCfgStep.value; //方便删除
            }
        }

        public static void RemoveFX(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("删除特效", Util.ToJson(plotCfgStep));
            // Transform.Find returns the first matching child of the battle map transform. If the
            // same alias and value were played twice, each step removes only one copy.
            Transform tf = HBattleMapUtil.GetBattleMapTf.Find(plotCfgStep.modelAlias + plotCfgStep.value);
            if (tf)
            {
                GameObjectUtil.Destroy(tf);
            }
        }

        public static void PlaySound(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("播放声音", Util.ToJson(plotCfgStep));
            SoundMgr.instance.PlayBattleEffectSound(plotCfgStep.value);
        }

        public static void MapChangeBGS(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("更改背景音乐", Util.ToJson(plotCfgStep));
            // Outside the plot editor the value is played as a battle effect sound, the same call
            // PlaySound makes. Only in editor mode is the clip loaded and looped on the map's
            // AudioSource.
            if (!PureSingleton<HBattlePlotMgr>.instance.isPlotEdit)
            {
                SoundMgr.instance.PlayBattleEffectSound(plotCfgStep.value);
                return;
            }

            AudioClip clip = HBattleResCache.LoadSound(plotCfgStep.value);
            // A clip that fails to load leaves the current audio unchanged.
            if (clip != null)
            {
                AudioSource source = HBattleMapUtil.GetBattleMapTf.GetComponent<AudioSource>();
                source.clip = clip;
                source.loop = true;
                source.Play();
            }
        }

        public static void Shapk(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("屏幕震动", Util.ToJson(plotCfgStep));
            // The message carries no data, so none of the step's fields change the shake.
            MessageCenter.PostMessage(EMessage.Battle_Shapk);
        }

        public static void MapSelectTarget(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("相机聚焦此目标", Util.ToJson(plotCfgStep));
            // A resolved actor always gets camera focus here, whatever cameraFocus says. Without
            // one, the camera moves to the step's x/y instead.
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, true);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, new Vector2(plotCfgStep.x, plotCfgStep.y));
            }
        }

        public static void ShowText(PlotCfgStep plotCfgStep, Handler handler)
        {
            OutLog.PlotLog("显示对话", Util.ToJson(plotCfgStep));
            // When the alias does not resolve, the speaker is looked up by the step's position
            // instead.
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor == null)
            {
                actor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(plotCfgStep.vector2());
            }

            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                // The handler goes to the dialogue panel through PlotDialogueVo, so the script
                // waits on that panel. With no speaker found, the handler runs at once and the
                // line is skipped.
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PlotDialogue,
                    new PanelData(new PlotDialogueVo(actor.actorInfo, plotCfgStep, handler)));
            }
            else
            {
                handler();
            }
        }

        public static void PlotNarratage(PlotCfgStep plotCfgStep, Handler handler)
        {
            OutLog.PlotLog("剧情旁白", Util.ToJson(plotCfgStep));
            // Unlike ShowText, the vo has null actor info and no actor lookup is done. The handler
            // is handed to the panel rather than called here.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PlotDialogue,
                new PanelData(new PlotDialogueVo(null, plotCfgStep, handler)));
        }

        public static void BlackSceneAndText(PlotCfgStep plotCfgStep, Handler handler)
        {
            OutLog.PlotLog("黑屏并对话\t", Util.ToJson(plotCfgStep));
            // Built the same way as PlotNarratage, but opens the PlotBlackScene panel instead of
            // PlotDialogue.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PlotBlackScene,
                new PanelData(new PlotDialogueVo(null, plotCfgStep, handler)));
        }


        public static void Teleport(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("传送指定的角色", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                // The same actor object is hidden, moved to the new x/y and direction, and
                // summoned again 500 later on the scaled timer; it is not recreated. The caller's
                // delayTime runs on its own, so a delayTime under 500 lets the next step start
                // before the actor reappears.
                HBattleActorUtil.ShowHideActor(actor, false);
                try
                {
                    actor.actorInfo.x = plotCfgStep.x;
                    actor.actorInfo.y = plotCfgStep.y;
                    actor.actorInfo.d = (EDirection) plotCfgStep.d;
                }
                catch
                {
                    // A failed assignment is logged with the step's JSON, and the delayed summon
                    // is still scheduled.
                    OutLog.LogError("战斗剧情Teleport指令参数错误", Util.ToJson(plotCfgStep));
                }

                HBattleMap.scaleTimeMgr.DoOnce(500, () =>
                {
                    new HBattleSummonActor().Summon(actor, null, plotCfgStep.cameraFocus, 500);
                });
            }
        }

        public static void UseSkill(PlotCfgStep plotCfgStep, Handler handler)
        {
            OutLog.PlotLog("使用技能", Util.ToJson(plotCfgStep));
            HBattleActor mainActor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (!mainActor)
            {
                handler();
                return;
            }

            // value must parse as an integer skill id; a non-numeric value throws here.
            // targetAlias is a comma-separated list, and aliases with no actor are dropped.
            HSkillInfo skillInfo = mainActor.actorInfo.GetSkill(int.Parse(plotCfgStep.value));
            string[] list = plotCfgStep.targetAlias.Split(',');
            List<HBattleActorInfo> targetList = new List<HBattleActorInfo>();
            list.ForEach(alias =>
            {
                HBattleActor tempActor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(alias);
                if (tempActor)
                {
                    targetList.Add(tempActor.actorInfo);
                }
            });
            // With no resolved target or no such skill, the handler runs at once and no skill
            // plays.
            if (targetList.Count == 0 || skillInfo.IsNull)
            {
                handler();
                return;
            }

            PureSingleton<HBattleDataMgr>.instance.SetActivityActor(mainActor.actorInfo, plotCfgStep.cameraFocus);
            // Builds one attack record. The attacker's DamageVo carries its current max HP/MP, MP,
            // rage and buffs. Each target gets a DamageVo with the same current stats, dhp set to
            // the step's skillDamage, and eva false. For example, "B1,B2" gives two defender
            // entries with identical dhp.
            CardAttackPushSVo vo = new CardAttackPushSVo();
            vo.attackSVolist = new List<SingleAttackSVo>();
            vo.mainAttackCardId = mainActor.actorInfo.cardId;
            vo.attackSkillType = skillInfo.cfgSkill.type;
            if (targetList.Count > 0)
            {
                SingleAttackSVo singleAttackVo = new SingleAttackSVo();
                singleAttackVo.attackDamgeVo = new DamageVo();
                singleAttackVo.attackDamgeVo.groupId = mainActor.actorInfo.groupId;
                singleAttackVo.attackDamgeVo.cardId = mainActor.actorInfo.cardId;
                singleAttackVo.attackDamgeVo.skillId = skillInfo.cfgSkill.id;
                singleAttackVo.attackDamgeVo.maxHp = mainActor.actorInfo.maxHp;
                singleAttackVo.attackDamgeVo.maxMp = mainActor.actorInfo.maxMp;
                singleAttackVo.attackDamgeVo.mp = mainActor.actorInfo.mp;
                singleAttackVo.attackDamgeVo.rage = mainActor.actorInfo.rage;
                singleAttackVo.attackDamgeVo.buffList = mainActor.actorInfo.GetBuffList();
                singleAttackVo.defenDamageVos = new List<DamageVo>();
                targetList.ForEach(actorInfo =>
                {
                    DamageVo defenDamgeVo = new DamageVo();
                    defenDamgeVo.groupId = actorInfo.groupId;
                    defenDamgeVo.cardId = actorInfo.cardId;
                    defenDamgeVo.dhp = plotCfgStep.skillDamage;
                    defenDamgeVo.maxHp = actorInfo.maxHp;
                    defenDamgeVo.maxMp = actorInfo.maxMp;
                    defenDamgeVo.mp = actorInfo.mp;
                    defenDamgeVo.rage = actorInfo.rage;
                    defenDamgeVo.eva = false;
                    defenDamgeVo.buffList = actorInfo.GetBuffList();
                    singleAttackVo.defenDamageVos.Add(defenDamgeVo);
                });
                vo.attackSVolist.Add(singleAttackVo);
            }

            // The handler goes to HSkillPlay, so the next step waits on the skill playback.
            new HSkillPlay().StartPlaySkill(vo, handler);
        }

        public static void AddBuff(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("添加状态", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                // value is parsed as the buff id. AddBuff receives the actor itself, while
                // RemoveBuff below receives its actorInfo.
                PureSingleton<HSkillBuffMgr>.instance.AddBuff(actor, int.Parse(plotCfgStep.value));
            }
        }

        public static void RemoveBuff(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("移除状态", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                PureSingleton<HSkillBuffMgr>.instance.RemoveBuff(actor.actorInfo, int.Parse(plotCfgStep.value));
            }
        }

        public static void ChangeBaseValue(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("改变基础数值", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                // value is a signed delta added to the chosen stat, with no clamping. A
                // baseValueType that matches no case changes nothing.
                switch (plotCfgStep.baseValueType)
                {
                    case EPlotBaseValue.改变HP:
                        actor.actorInfo.hp = actor.actorInfo.hp + int.Parse(plotCfgStep.value);
                        MessageCenter.PostMessage(EMessage.Battle_Change_Hp, actor);
                        // Example: HP 300 with value "-350" becomes -50. The change message is
                        // posted and, because HP is now at or below 0, DeathActor runs 40 frames
                        // later on the frame-based TimerManager rather than the scaled battle
                        // timer. MP and rage changes have no such check.
                        if (actor.actorInfo.hp <= 0)
                        {
                            TimerBaseManager<TimerManager>.instance.DoFrameOnce(40, () =>
                            {
                                HBattleActorUtil.DeathActor(actor);
                            });
                        }
                        break;
                    case EPlotBaseValue.改变MP:
                        actor.actorInfo.mp = actor.actorInfo.mp + int.Parse(plotCfgStep.value);
                        MessageCenter.PostMessage(EMessage.Battle_Change_Mp, actor);
                        break;
                    case EPlotBaseValue.改变怒气:
                        actor.actorInfo.rage = actor.actorInfo.rage + int.Parse(plotCfgStep.value);
                        MessageCenter.PostMessage(EMessage.Battle_Change_Rage, actor);
                        break;
                }
            }
        }

        public static void Recover(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("完全恢复", Util.ToJson(plotCfgStep));
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetAliasByTarget(plotCfgStep.modelAlias);
            if (actor)
            {
                PureSingleton<HBattleDataMgr>.instance.SetActivityActor(actor.actorInfo, plotCfgStep.cameraFocus);
                // ResetInfo is applied to the actor's info, after the focus call.
                actor.actorInfo.ResetInfo();
            }
        }

        public static void CallGuide(PlotCfgStep plotCfgStep, Handler handler)
        {
            OutLog.PlotLog("调用引导", Util.ToJson(plotCfgStep));
            // Only logs and calls the handler at once, so the script moves straight on.
            handler();
        }

        public static void SetAuto(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("设置自动战斗", Util.ToJson(plotCfgStep));
            // "1" turns auto battle on, and any other integer turns it off. A non-numeric value
            // throws.
            PureSingleton<HBattleDataMgr>.instance.autoAI = int.Parse(plotCfgStep.value)==1;
        }

        public static void ChangeWeatherEffect(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("改变天气特效", Util.ToJson(plotCfgStep));
            // The current weather object is destroyed first. The new instance is stored back in
            // mapInfo so that the next change or reset destroys it in turn.
            Object.Destroy(PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo);
            GameObject obj = HBattleResCache.LoadWeatherFx(plotCfgStep.value);
            PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo = GameObject.Instantiate(obj);
        }

        public static void ResetWeatherEffect(PlotCfgStep plotCfgStep)
        {
            OutLog.PlotLog("恢复原天气特效", Util.ToJson(plotCfgStep));
            Object.Destroy(PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo);
            // Reloads the effect named by the map config's weatherId. When no WeatherCfg exists,
            // the old effect is still destroyed and nothing replaces it.
            WeatherCfg cfg = BaseCfgHelper<WeatherCfgHelper, WeatherCfg>.instance.GetCfg(
                PureSingleton<HBattleDataMgr>.instance.mapInfo.mapCfg.weatherId);
            if (cfg != null)
            {
                GameObject obj = HBattleResCache.LoadWeatherFx(cfg.fx);
                PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo = GameObject.Instantiate(obj);
            }
        }

        #endregion
    }
}
