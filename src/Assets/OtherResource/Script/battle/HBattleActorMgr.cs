/*
 * Keeps the battle's actor components in four lists, visible and hidden for each side, and answers
 * lookups over them by group and card id, by board cell and by alias. Actors come in one at a time
 * through AddActor, which files them by side and by whether their GameObject is active, or in bulk
 * through the ConnectTo methods. RemoveActor marks an actor dead and drops it from the visible
 * lists and from the shared map info on HBattleDataMgr. The attack order lives in
 * mapInfo.roleList; it is re-sorted after adds and removals, and a message is posted after each
 * sort. Most lookups scan only the visible lists, roles before enemies.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using UnityEngine;
using UIFramework;


namespace battle
{
    public class HBattleActorMgr : PureSingleton<HBattleActorMgr>, IDispose
    {

        #region 战斗单位管理

        /// <summary>
        /// Visible actors sit in _roleList and _enemyList, inactive ones in the two hide lists; the
        /// show and hide methods move an entry from one list to the other rather than copying it.
        /// </summary>
        private List<HBattleActor> _roleList = new List<HBattleActor>(), _enemyList = new List<HBattleActor>(), _roleHideList = new List<HBattleActor>(), _enemyHideList = new List<HBattleActor>();

        public HBattleActorMgr()
        {
            // Registers the instance in the data manager's mgrList as soon as the singleton is
            // constructed.
            PureSingleton<HBattleDataMgr>.instance.mgrList.Add(this);
        }

        public List<HBattleActor> roleList
        {
            get { return _roleList; }
        }

        public List<HBattleActor> roleHideList
        {
            get { return _roleHideList; }
        }

        public List<HBattleActor> enemyList
        {
            get { return _enemyList; }
        }

        public List<HBattleActor> enemyHideList
        {
            get { return _enemyHideList; }
        }

        public List<BattleCardVo> GetRoleBattleCardVo()
        {
            return roleList.Select(actor => actor.actorInfo.GetBattleCardVo()).ToList();
        }

        public List<BattleCardVo> GetEnemyBattleCardVo()
        {
            return enemyList.Select(actor => actor.actorInfo.GetBattleCardVo()).ToList();
        }

        public List<BattleCardVo> GetChargeRoleBattleCardVo()
        {
            // The last card list stored in mapInfo is the baseline, so only cards that are new or
            // changed since then are returned.
            List<BattleCardVo> oldBattleCards =
                PureSingleton<HBattleDataMgr>.instance.mapInfo.GetRoleCardList();
            return GetChangeInfo(oldBattleCards, roleList);
        }

        public List<BattleCardVo> GetChargeEnemyBattleCardVo()
        {
            List<BattleCardVo> oldBattleCards =
                PureSingleton<HBattleDataMgr>.instance.mapInfo.GetEnemyCardList();
            return GetChangeInfo(oldBattleCards, enemyList);
        }

        /// <summary>
        /// 获得最新战斗数据
        /// </summary>
        /// <param name="oldActorInfo">已知旧战斗单位信息</param>
        /// <param name="newActorList">新战斗单位信息</param>
        /// <returns></returns>
        public List<BattleCardVo> GetChangeInfo(List<BattleCardVo> oldActorInfo, List<HBattleActor> newActorList)
        {
            List<BattleCardVo> noOldBattleCards = new List<BattleCardVo>();


            newActorList.ForEach(actor =>
            {
            });

            // Each live actor's card is matched to the first old card with the same groupId and
            // cardId. Example: old holds (1, 100) with hp 50 and the actor (1, 100) now has hp 40,
            // so its card is returned; an actor (1, 101) with no old card is returned too. Old
            // cards with no live actor are never reported.
            foreach (HBattleActor actor in newActorList)
            {
                BattleCardVo newvo = actor.actorInfo.GetBattleCardVo();
                BattleCardVo old = oldActorInfo.Find(role => role.groupId == newvo.groupId && role.cardId == newvo.cardId);
                
                if (old != null)
                {
                    // Any difference in the compared fields, stats, position, d or alias, counts
                    // as a change; only a card equal in all of them is skipped.
                    if (old.groupId.Equals(newvo.groupId) && old.cardId.Equals(newvo.cardId)
                        && old.baseCardId.Equals(newvo.baseCardId)
                        && old.configSource.Equals(newvo.configSource) && old.maxHp.Equals(newvo.maxHp)
                        && old.maxMp.Equals(newvo.maxMp)
                        && old.hp.Equals(newvo.hp) && old.mp.Equals(newvo.mp) && old.rage.Equals(newvo.rage)
                        && old.x.Equals(newvo.x)
                        && old.y.Equals(newvo.y) && old.d.Equals(newvo.d) && old.alias.Equals(newvo.alias))
                    {
                        continue;
                    }
                    else
                    {
                        noOldBattleCards.Add(newvo);
                    }
                }
                else
                {
                    noOldBattleCards.Add(newvo);
                }
            }

            return noOldBattleCards;
        }

        public List<HBattleActorInfo> GetRoleActorInfo()
        {
            return roleList.Select(actor => actor.actorInfo).ToList();
        }

        public List<HBattleActorInfo> GetEnemyActorInfo()
        {
            return enemyList.Select(actor => actor.actorInfo).ToList();
        }

        public bool IsRole(HBattleActor actor)
        {
            return this._roleList.Contains(actor);
        }

        public bool IsEnemy(HBattleActor actor)
        {
            return this._enemyList.Contains(actor);
        }

        public void AddActor(HBattleActor actor)
        {
            if (actor.actorInfo.isOur)
            {
                AddRole(actor);
            }
            else
            {
                AddEnemy(actor);
            }

            // The buff list is refreshed after filing, whichever list the actor landed in.
            actor.actorInfo.UpdateBuffList();
            // The re-sort is deferred by one frame through the battle time manager instead of
            // running at once.
            HBattleMap.timeMgr.DoFrameOnce(1, SortAttackOrder);
        }

        public void SortAttackOrder()
        {
            // Actors not yet idle (idleEnd false maps to 0) come first, then higher BaseSpeed,
            // then lower cardId. Example: A not idle with speed 10, B not idle with speed 12, C
            // idle with speed 20 gives B, A, C.
            var lst = mapInfo.roleList.OrderBy(role => role.idleEnd ? 1 : 0)
                .ThenByDescending(role => role.BaseSpeed())
                .ThenBy(role => role.cardId);
            mapInfo.roleList = lst.ToList();
            MessageCenter.PostMessage(EMessage.Battle_Reset_Attack_Order);
        }

        public void RemoveActor(HBattleActor actor)
        {
            // isDeath is set even when the actor is in neither visible list; the hide lists are
            // left as they are.
            actor.actorInfo.isDeath = true;

            // The side is not checked, so both removals are attempted; each acts only if its
            // visible list holds the actor, and then also removes the actor's info from the
            // matching mapInfo list.
            RemoveRole(actor);
            RemoveEnemy(actor);

            SortAttackOrder();
        }
        
        /// <summary>
        /// Appends the given actors; with isClearOld the caller's list is emptied after the copy,
        /// leaving the actors only in this manager.
        /// </summary>
        public void ConnectToRole(List<HBattleActor> list, bool isClearOld)
        {
            this._roleList.AddRange(list);
            if (isClearOld)
                list.Clear();
        }

        public void ConnectToEnemy(List<HBattleActor> list, bool isClearOld)
        {
            this._enemyList.AddRange(list);
            if (isClearOld)
                list.Clear();
        }

        public void ConnectToHideRole(List<HBattleActor> list, bool isClearOld)
        {
            this._roleHideList.AddRange(list);
            if (isClearOld)
                list.Clear();
        }

        public void ConnectToHideEnemy(List<HBattleActor> list, bool isClearOld)
        {
            this._enemyHideList.AddRange(list);
            if (isClearOld)
                list.Clear();
        }

        private void AddRole(HBattleActor actor)
        {
            // The GameObject's active state at the moment of adding decides between the visible
            // and the hide list; later activation does not move it.
            if (actor.gameObject.activeSelf)
                this._roleList.Add(actor);
            else
                this._roleHideList.Add(actor);

        }

        private void RemoveRole(HBattleActor actor)
        {
            if (this._roleList.Contains(actor))
            {
                this._roleList.Remove(actor);
                PureSingleton<HBattleDataMgr>.instance.mapInfo.roleList.Remove(actor.actorInfo);
            }

        }

        private void AddEnemy(HBattleActor actor)
        {
            if (actor.gameObject.activeSelf)
                this._enemyList.Add(actor);
            else
                this._enemyHideList.Add(actor);
        }

        private void RemoveEnemy(HBattleActor actor)
        {
            if (this._enemyList.Contains(actor))
            {
                this._enemyList.Remove(actor);
                PureSingleton<HBattleDataMgr>.instance.mapInfo.enemyList.Remove(actor.actorInfo);
            }

        }

        public void Dispose()
        {
            this._roleList.Clear();
            this._enemyList.Clear();
            this._roleHideList.Clear();
            this._enemyHideList.Clear();
        }

        public battle.HBattleActor GetActor(int groupId, long cardId)
        {
            // Roles are searched before enemies and hidden actors are never searched; null means
            // no visible actor has that id pair.
            var target = roleList.Find((actor) => actor.actorInfo.groupId == groupId && actor.actorInfo.cardId == cardId);
            if (target == null)
                target = enemyList.Find((actor) => actor.actorInfo.groupId == groupId && actor.actorInfo.cardId == cardId);
            
            return target;
        }

        public battle.HBattleActorInfo GetActorInfo(int groupId, long cardId)
        {
            var target = roleList.Find((actor) => actor.actorInfo.groupId == groupId && actor.actorInfo.cardId == cardId);
            if (target == null)
                target = enemyList.Find((actor) => actor.actorInfo.groupId == groupId && actor.actorInfo.cardId == cardId);

            return target == null ? null : target.actorInfo;
        }

        /// <summary>
        /// 获得某坐标上所有角色
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public List<HBattleActor> GetPositionTargetList(Vector2 pos)
        {
            var aliveActors = new List<battle.HBattleActor>();
            aliveActors.AddRange(roleList);
            aliveActors.AddRange(enemyList);

            // Compares the actor's x and y with the vector's components exactly and returns every
            // match, roles first.
            var ret = from tempActor in aliveActors where tempActor.actorInfo.x == pos.x && tempActor.actorInfo.y == pos.y select tempActor;

            return ret.ToList();
        }

        /// <summary>
        /// 获得某坐标最后叠加角色
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public HBattleActor GetPositionTarget(Vector2 pos)
        {
            // The casts truncate, so (2.9, 3.0) looks up cell (2, 3).
            return GetPositionTarget((int)pos.x, (int)pos.y);
        }

        //新加大BOSS判断target.actorInfo.isLargeBoss
        public HBattleActor GetPositionTarget(int x, int y)
        {
            // Every visible actor is checked and each match overwrites result, so the last match
            // wins; enemies are scanned after roles, so an enemy on a shared cell is returned over
            // a role.
            HBattleActor result = null;

            var aliveActors = new List<battle.HBattleActor>();
            aliveActors.AddRange(roleList);
            aliveActors.AddRange(enemyList);
            aliveActors.ForEach(actor =>
            {
                if (actor.actorInfo.isLargeBoss)
                {
                    // A large boss matches if any cell returned by GetGridRound9 equals (x, y),
                    // not only its own position.
                    actor.actorInfo.GetGridRound9().ForEach(vec =>
                    {
                        if (VectorUtil.Equals2(vec, x, y))
                        {
                            result = actor;
                        }
                    });
                }
                else
                {
                    if (actor.actorInfo.Vector2Equals(x, y))
                    {
                        result = actor;
                    }

                }
            });

            return result;
        }

        

        public HBattleActor GetSelectTarget(int x, int y)
        {
            return GetPositionTarget(x, y);
        }

        public HBattleActor GetAliasByTarget(string alias)
        {
            var aliveActors = new List<battle.HBattleActor>();
            aliveActors.AddRange(roleList);
            aliveActors.AddRange(enemyList);

            // Returns the first visible actor with that alias, roles first, or null.
            return aliveActors.FirstOrDefault(actor => actor.actorInfo.alias == alias);
        }

        public HBattleActor GetAliasByHideTarget(string alias)
        {
            var aliveActors = new List<battle.HBattleActor>();
            aliveActors.AddRange(roleHideList);
            aliveActors.AddRange(enemyHideList);

            // Same alias search, limited to the two hide lists.
            return aliveActors.FirstOrDefault(actor => actor.actorInfo.alias == alias);
        }

        public HBattleActor GetAliasToShowTarget(string alias)
        {
            // Only list membership changes here; the GameObject's active state is not touched. The
            // role hide list is searched first, and the Unity object truth test treats a missing
            // or destroyed actor as false.
            HBattleActor target = roleHideList.FirstOrDefault(actor => actor.actorInfo.alias == alias);
            if (target)
            {
                roleHideList.Remove(target);
                roleList.Add(target);
            }
            else
            {
                target = enemyHideList.FirstOrDefault(actor => actor.actorInfo.alias == alias);
                if (target)
                {
                    enemyHideList.Remove(target);
                    enemyList.Add(target);
                }
            }

            return target;
        }


        public HBattleActor GetAliasToHideTarget(string alias)
        {
            // Mirror of GetAliasToShowTarget: the first visible actor with the alias moves into
            // its side's hide list, roles checked before enemies.
            HBattleActor target = roleList.FirstOrDefault(actor => actor.actorInfo.alias == alias);
            if (target)
            {
                roleList.Remove(target);
                roleHideList.Add(target);
            }
            else
            {
                target = enemyList.FirstOrDefault(actor => actor.actorInfo.alias == alias);
                if (target)
                {
                    enemyList.Remove(target);
                    enemyHideList.Add(target);
                }
            }

            return target;
        }
        #endregion

        public HBattleMapInfo mapInfo
        {
            // Read through on each access, so it always reflects the data manager's current
            // mapInfo.
            get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
        }
    }

}
