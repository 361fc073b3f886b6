/*
 * Static helpers that create, show, hide and remove battle actor GameObjects and keep
 * HBattleActorMgr in step. Each actor is an instance of one shared GameActor prefab placed under
 * the battle map, given an HBattleRole or HBattleMonster component and its info, and registered
 * with the manager; the component's own Start builds the model later. Monsters spawned from a
 * BattleCardVo are filled from MonsterCfg, moved to a free cell near the one requested, and added
 * to the map's role or enemy list. Removal and death unregister the actor, play a vanish effect at
 * its cell and destroy it, while showing and hiding play appear or vanish effects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using battle;

namespace battle
{
    /// <summary>
    /// 战斗角色管理 
    /// </summary>
    public class HBattleActorUtil
    {
        /// <summary>
        /// The shared actor prefab. CreateActor() loads it unconditionally, and the other creators
        /// load it only when it is still null.
        /// </summary>
        private static GameObject actorPrefab;
        private static int _monsterCardId = 100;

        /// <summary>
        /// 怪物角色id
        /// </summary>
        public static int npcCardId
        {
            // Each read increments first, so the first read returns 101 and the next returns 102.
            get { return ++_monsterCardId; }
        }

        /// <summary>
        /// 创建参战活卡实例对象
        /// </summary>
        public static void CreateActor()
        {
            // This overload must run before the list overload, which uses actorPrefab without
            // loading it.
            actorPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/GameActor");
            CreateActor(HBattleDataMgr.instance.mapInfo.roleList, true);
            CreateActor(HBattleDataMgr.instance.mapInfo.enemyList, true);
        }

        /// <summary>
        /// 创建参战活卡实例对象
        /// </summary>
        public static void CreateActor(List<HBattleActorInfo> actorInfoList, bool isInit = false)
        {
            actorInfoList.ForEach(actorInfo =>
            {
                GameObject obj = GameObject.Instantiate(actorPrefab);
                obj.transform.parent = HBattleMapUtil.GetBattleMapTf;
                HBattleActor actor;
                // isCardSource chooses HBattleRole; any other actor gets HBattleMonster.
                if (actorInfo.isCardSource)
                    actor = obj.AddComponent<HBattleRole>();
                else
                    actor = obj.AddComponent<HBattleMonster>();
                actor.actorInfo = actorInfo;
                if (actorInfo.isOur)
                    obj.name = string.Format("我方_名字({0})_ID({1})_组({2})", actor.actorInfo.Name(), actor.actorInfo.cardId, actor.actorInfo.groupId);
                else
                    obj.name = string.Format("敌方_名字({0})_ID({1})_组({2})", actor.actorInfo.Name(), actor.actorInfo.cardId, actor.actorInfo.groupId);
                // Actors start inactive unless this is the initial build during a reconnection. An
                // initial build without reconnection is hidden, and any call with isInit false is
                // hidden even when reconnecting.
                if (!HBattleDataMgr.instance.mapInfo.reconnection || !isInit)
                    actor.gameObject.SetActive(false);
                // Actors are registered with the manager even while inactive.
                HBattleActorMgr.instance.AddActor(actor);
            });
        }

        /// <summary>
        /// 创建怪物
        /// </summary>
        public static HBattleActor CreateActor(BattleCardVo mInfo, bool isShow = true)
        {
            if (actorPrefab == null)
                actorPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/GameActor");
            // The requested cell is replaced by a nearby vacancy before the config check, so mInfo
            // is changed even when the lookup then fails and null is returned.
            Vector2 targe = HBattleAIUtil.GetTargetNearbyVacancy(new Vector2(mInfo.x, mInfo.y));
            mInfo.x = (int)targe.x;
            mInfo.y = (int)targe.y;
            MonsterCfg cfg = MonsterCfgHelper.instance.GetCfg(mInfo.baseCardId);
            if (cfg == null)
            {
                OutLog.Log("Monster Config is null , id = " + mInfo.baseCardId);
                return null;
            }
            // The monster starts with full hp and mp from the config and zero rage.
            mInfo.hp = cfg.hp;
            mInfo.mp = cfg.mp;
            mInfo.rage = 0;
            mInfo.maxHp = cfg.hp;
            mInfo.maxMp = cfg.mp;
            mInfo.configSource = EConfigSource.Monster;
            mInfo.level = cfg.level;
            HBattleMonsterInfo monsterInfo = new HBattleMonsterInfo(mInfo);
            GameObject monsterGo = GameObjectUtil.AddChild(HBattleMapUtil.GetBattleMapTf.gameObject, actorPrefab);
            HBattleActor actor = monsterGo.AddComponent<HBattleMonster>();
            actor.actorInfo = monsterInfo;
            monsterGo.name = string.Format("NPC_名字({0})_ID({1})_组({2})", actor.actorInfo.Name(), actor.actorInfo.cardId, actor.actorInfo.groupId);
            // The monster is registered whether or not it is shown.
            actor.gameObject.SetActive(isShow);
            HBattleActorMgr.instance.AddActor(actor);
            // isOur decides both the group id source and which map list receives the monster.
            if (monsterInfo.isOur)
            {
                mInfo.groupId = HBattleDataMgr.instance.mapInfo.GetOurGroupId();
                HBattleDataMgr.instance.mapInfo.roleList.Add(monsterInfo);
            }
            else
            {
                mInfo.groupId = HBattleDataMgr.instance.mapInfo.GetEnemyGroupId();
                HBattleDataMgr.instance.mapInfo.enemyList.Add(monsterInfo);
            }
            return actor;
        }

        /// <summary>
        /// 创建测试召唤物
        /// </summary>
        public static TestSkillActor CreateTestSkillActor(TestSkillCardVo summonInfo)
        {
            // The test actor gets its model instantiated directly under it. It is not registered
            // with the manager, and only x, y and d are copied to it.
            if (actorPrefab == null)
                actorPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/GameActor");
            //item的初始化
            GameObject go = GameObject.Instantiate(actorPrefab);
            go.transform.parent = HBattleMapUtil.GetBattleMapTf;
            GameObject cardPrefab = HBattleResCache.LoadCard(summonInfo.cardName);
            GameObject cardModel = GameObject.Instantiate(cardPrefab);
            cardModel.transform.parent = go.transform;
            TestSkillActor actorItem = go.AddComponent<TestSkillActor>();
            actorItem.x = summonInfo.x;
            actorItem.y = summonInfo.y;
            actorItem.d = summonInfo.d;
            return actorItem;
        }

        /// <summary>
        /// 删除单个角色实例
        /// </summary>
        /// <param name="actor"></param>
        public static void RemoveActor(HBattleActor actor)
        {
            // The actor is unregistered first, then the vanish effect plays at its cell, and then
            // it is destroyed. Its OnDestroy posts the remove message.
            HBattleActorMgr.instance.RemoveActor(actor);
            HSkillUtil.PlayFx("FX_xiaoshi", actor.actorInfo.vector2);
            GameObjectUtil.Destroy(actor);
        }

        /// <summary>
        /// 显示隐藏角色
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="isShow"></param>
        public static void ShowHideActor(HBattleActor actor, bool isShow)
        {
            try
            {
                if (isShow)
                {
                    List<HBattleActor> list = HBattleActorMgr.instance.GetPositionTargetList(actor.actorInfo.vector2);
                    // If another actor shares the cell on reappearing, this actor moves to a
                    // nearby vacancy before the appear effect, so the effect plays at the new
                    // cell.
                    if (list.Contains(actor) && list.Count > 1)
                    {
                        Vector2 targe = HBattleAIUtil.GetTargetNearbyVacancy(actor.actorInfo.vector2);
                        actor.actorInfo.x = (int)targe.x;
                        actor.actorInfo.y = (int)targe.y;
                        actor.SetPositionChanged();
                    }
                    HSkillUtil.PlayFx("FX_chuxian", actor.actorInfo.vector2);
                }
                else
                {
                    HSkillUtil.PlayFx("FX_xiaoshi", actor.actorInfo.vector2);
                }
                // SetActive triggers the actor's OnEnable or OnDisable, which post the show or
                // hide message.
                actor.gameObject.SetActive(isShow);
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 隐藏当前战斗中所有角色
        /// </summary>
        public static void HideAllActor()
        {
            try
            {
                // Every actor is deactivated and copied into the hide list inside ForEach; the
                // source list is cleared only after the loop finishes.
                HBattleActorMgr.instance.roleList.ForEach(actor =>
                {
                    actor.gameObject.SetActive(false);
                    HBattleActorMgr.instance.roleHideList.Add(actor);
                });
                HBattleActorMgr.instance.roleList.Clear();
                HBattleActorMgr.instance.enemyList.ForEach(actor =>
                {
                    actor.gameObject.SetActive(false);
                    HBattleActorMgr.instance.enemyHideList.Add(actor);
                });
                HBattleActorMgr.instance.enemyList.Clear();
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 角色死亡
        /// </summary>
        /// <param name="actor"></param>
        public static void DeathActor(HBattleActor actor)
        {
            // A null actor is ignored. Otherwise this follows the same steps as RemoveActor, with
            // exceptions logged.
            if (actor == null) return;
            try
            {
                HBattleActorMgr.instance.RemoveActor(actor);
                HSkillUtil.PlayFx("FX_xiaoshi", actor.actorInfo.vector2);
                GameObjectUtil.Destroy(actor);
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// 角色死亡
        /// </summary>
        /// <param name="actorInfo"></param>
        public static void DeathActor(HBattleActorInfo actorInfo)
        {
            if (actorInfo == null) return;
            HBattleMapPositionUtil.GetPosition(actorInfo.vector2);
        }
    }
}
