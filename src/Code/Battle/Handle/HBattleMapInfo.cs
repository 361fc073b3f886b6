/*
 * Holds the parsed state of one battle, built from the init push message. It keeps our actors, the
 * enemy actors split into waves, copies of each side's starting card list, and a lookup by group
 * id. The constructor parses our army first, then every enemy wave, then selects the starting
 * wave, so enemyList is filled only once SwitchWave runs. The roleList and enemyList setters keep
 * groupDictionary keyed by each side's group id. Later push messages write the offensive group,
 * the card and the round end time back into the stored init message. Grid helpers map 1-based (x,
 * y) cells onto the passage table.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

namespace battle
{
    public class HBattleMapInfo
    {
        /// <summary>
        /// Kept by reference and changed by ResetRoundInfo and RequestStartBattle, so GetInitPushVo
        /// returns the message with those updates applied.
        /// </summary>
        private BattleInitPushSVo initVo;

        #region 数据
        private List<HBattleActorInfo> _roleList = new List<HBattleActorInfo>();
        private List<HBattleActorInfo> _enemyList = new List<HBattleActorInfo>();

        /// <summary>
        /// Set from Util.Clone of the first card group on each side while parsing. Each stays an
        /// empty list when that side has no card groups.
        /// </summary>
        private List<BattleCardVo> initOurList = new List<BattleCardVo>();
        private List<BattleCardVo> initEnemyList = new List<BattleCardVo>();

        /// <summary>
        /// One actor list per enemy card group, in message order; wave n sits at index n - 1.
        /// </summary>
        private List<List<HBattleActorInfo>> _enemyWaveList = new List<List<HBattleActorInfo>>();
        #endregion

        /**部队组分类*/
        public Dictionary<int, List<HBattleActorInfo>> groupDictionary = new Dictionary<int, List<HBattleActorInfo>>();

        public HBattleMapInfo(BattleInitPushSVo mInitVo)
        {
            initVo = mInitVo;
            
            // Enemy waves must be parsed before SwitchWave, which picks its list from
            // _enemyWaveList. Both parsers read battleType from initVo, so initVo has to be
            // assigned first.
            AnalysisRoleList();
            AnalysisEnemyList();
            SwitchWave(mInitVo.currWave);

            PureSingleton<HBattleSneerMgr>.instance.Init();
            PureSingleton<HBattleDataMgr>.instance.curRound = mInitVo.currRound;
        }

        /**切换波*/
        public void SwitchWave(int wave)
        {
            // Waves are 1-based. A wave of 0 or one past the parsed count leaves enemyList and
            // currWave unchanged. For example, with 3 waves, wave 2 selects index 1 and wave 4 is
            // ignored.
            if (_enemyWaveList.Count > 0 && wave > 0 && _enemyWaveList.Count > (wave - 1))
            {
                enemyList = _enemyWaveList[wave - 1];
                PureSingleton<HBattleDataMgr>.instance.currWave = wave;
            }

            // Only waves after the first create actors here, passing false as the second argument;
            // selecting wave 0 or 1 only switches data.
            if (wave > 1)
            {
                HBattleActorUtil.CreateActor(enemyList, false);
            }
        }

        #region 开放数据
        public List<HBattleActorInfo> roleList
        {
            get { return _roleList; }
            // Replacing the list also registers the new instance in groupDictionary under our
            // group id, so lookups by group see the same list.
            set
            {
                _roleList = value;
                groupDictionary[initVo.ourarmy.groupId] = _roleList;
            }
        }

        public List<HBattleActorInfo> enemyList
        {
            get { return _enemyList; }
            set
            {
                _enemyList = value;
                groupDictionary[initVo.enemy.groupId] = _enemyList;
            }
        }
        #endregion

        /**获取战场类型*/
        public EBattleType battleType
        {
            get { return initVo.battleType; }
        }

        /**是否是中断重连*/
        public bool reconnection
        {
            get { return initVo.reconnection; }
        }

        /**关卡ID*/
        public int levelId
        {
            get { return initVo.levelId; }
        }

        /**关卡副本中的地图*/
        public int height
        {
            get { return passageCfg.height; }
        }

        public int width
        {
            get { return passageCfg.width; }
        }

        /*攻击方的部队ID*/
        public int offensiveGroupId
        {
            get { return initVo.offensiveGroupId; }
        }

        /*配置卡牌的唯一ID*/
        public long offensiveCardId
        {
            get { return initVo.offensiveCardId; }
        }

        /**结束时间*/
        public long currEndTime
        {
            get { return initVo.roundEndTime; }
        }

        /**原始消息数值*/
        public BattleInitPushSVo GetInitPushVo()
        {
            return initVo;
        }

        /**解析我的数据*/
        private void AnalysisRoleList()
        {
            // Assigning through the property puts the empty list into groupDictionary before it is
            // filled; the Adds below go to that same instance, so the dictionary sees them too.
            roleList = new List<HBattleActorInfo>();
            // Only the first card group of our army is read; any further groups are not turned
            // into actors.
            if (initVo.ourarmy.cardSVos.Count > 0)
            {
                initVo.ourarmy.cardSVos[0].cardSVos.ForEach((BattleCardVo cardVo) =>
                {
                    roleList.Add(HBattleTypeUtil.CreateActorInfo(battleType, cardVo));
                });

                initOurList = Util.Clone<List<BattleCardVo>>(initVo.ourarmy.cardSVos[0].cardSVos);
            }
        }

        /**解析入侵怪物的数据*/
        private void AnalysisEnemyList()
        {
            List<HBattleActorInfo> tempList;
            // Each enemy card group becomes one wave's actor list, so the number of waves equals
            // enemy.cardSVos.Count.
            initVo.enemy.cardSVos.ForEach((BattleWageCardVo groupList) =>
            {
                tempList = new List<HBattleActorInfo>();
                groupList.cardSVos.ForEach((BattleCardVo cardVo) =>
                {
                    tempList.Add(HBattleTypeUtil.CreateActorInfo(battleType, cardVo));
                });
                _enemyWaveList.Add(tempList);
            });

            if (initVo.enemy.cardSVos.Count > 0)
            {
                initEnemyList = Util.Clone<List<BattleCardVo>>(initVo.enemy.cardSVos[0].cardSVos);
            }
        }

        /**通过部队ID和卡牌ID确定战斗单位*/
        public HBattleActorInfo GetActorInfo(int groupId, long cardId)
        {
            // Searches our side first, then the enemies of the current wave only; returns null
            // when neither list has a match.
            HBattleActorInfo result = roleList.Find((HBattleActorInfo actor) =>
            {
                return actor.groupId == groupId && actor.cardId == cardId;
            });

            if (result == null)
            {
                result = enemyList.Find((HBattleActorInfo actor) =>
                {
                    return actor.groupId == groupId && actor.cardId == cardId; 
                });
            }

            return result;
        }
        public int GetOurGroupId()
        {
            return initVo.ourarmy.groupId;
        }
        public int GetEnemyGroupId()
        {
            return initVo.enemy.groupId;
        }
        /// <summary>
        /// Any group id other than ours, including an unknown one, maps to the enemy group.
        /// </summary>
        public BattleGroupSVo GetBattleGroupSVo(int groupId)
        {
            if (groupId == GetOurGroupId())
            {
                return initVo.ourarmy;
            }
            else
            {
                return initVo.enemy;
            }
        }
        /**显示排序的部队 */
        public BattleGroupSVo GetOrderBattleGroupSVo(int groupId)
        {
            if (groupId == GetOurGroupId())
            {
                return initVo.enemy;
            }
            else
            {
                return initVo.ourarmy;
            }
        }

        /**玩家死亡调用该接口 */
        public void DeleteActorInfo(int groupId, long cardId)
        {
            //获取删除的是玩家部队还是怪物部队
            roleList.RemoveAll(delegate(HBattleActorInfo info)
            {
                // Matches are removed from both lists, so the caller needn't know the side.
                // groupDictionary holds these same list instances, so it reflects the removal.
                return info.groupId == groupId && info.cardId == cardId;
            });
            enemyList.RemoveAll(delegate(HBattleActorInfo info)
            {
                return info.groupId == groupId && info.cardId == cardId;
            });
        }
        /**初始化角色垓的卡牌的列表*/
        public List<BattleCardVo> GetRoleCardList()
        {
            return initOurList;
        }

        /**初始化怪物卡牌列表 */
        public List<BattleCardVo> GetEnemyCardList()
        {
            return initEnemyList;
        }

        /**通过角色信息找到对应的阵营*/
        public EActorCamp GetCamp(HBattleActorInfo actorInfo)
        {
            // Compares by reference, not by group and card id, so only an instance actually held
            // in one of the lists is recognised.
            if (roleList.Find(delegate(HBattleActorInfo vo) { return vo == actorInfo; }) != null)               //找到了
            {
                return EActorCamp.Our;
            }
            else if (enemyList.Find(delegate(HBattleActorInfo vo) { return vo == actorInfo; }) != null)
            {
                return EActorCamp.Enemy;
            }
            else
            {
                return EActorCamp.None;
            }
        }

        /**获取剧情列表*/
        public List<string> GetPlots()
        {
            List<string> pots = new List<string>();
            return pots;
        }

        /**验证坐标*/
        public bool IsValidCoord(int x, int y)
        {
            // Both ranges are 1-based and inclusive: for width 10, x may run from 1 to 10.
            if (x >= 1 && x <= width && y >= 1 && y <= height)
            {
                return true;
            }
            return false;
        }

        /**获取特定位置上的节点对象*/
        public HGridInfo PassNode(int x, int y)
        {
            // The passage table is stored column by column, with height cells for each x. For
            // example, with height 8, cell (2, 3) reads index 1*8 + 2 = 10.
            return passageCfg.passtable[(x - 1) * height + (y - 1)];
        }

        /// <summary>
        /// Inverse of PassNode's indexing: with height 8, index 10 gives x = 10/8 + 1 = 2 and y =
        /// 10%8 + 1 = 3.
        /// </summary>
        public Vector2 GetIndexToNode(int index)
        {
            return new Vector2()
            {
                x = index / height + 1,
                y = index % height + 1
            };
        }

        public void ResetRoundInfo(SwitchSellGroupPushSVo switchSellGroup)
        {
            initVo.offensiveGroupId = switchSellGroup.offensiveGroupId;
            initVo.offensiveCardId = switchSellGroup.offensiveCardId;
            initVo.roundEndTime = switchSellGroup.roundEndTime;
            MessageCenter.PostMessage(EMessage.Battle_JJC_time, initVo.roundEndTime);

            // Actors reset their round state only when the round number changes, so several
            // switches within one round reset them once.
            if (switchSellGroup.currRound != PureSingleton<HBattleDataMgr>.instance.curRound)
            {
                roleList.ForEach((HBattleActorInfo actorInfo) => { actorInfo.ResetRound(); });
                enemyList.ForEach((HBattleActorInfo actorInfo) => { actorInfo.ResetRound(); });
                PureSingleton<HBattleDataMgr>.instance.curRound = switchSellGroup.currRound;
            }
        }


        #region 发起战斗

        /**推送发起战斗*/
        public void RequestStartBattle(StartBattleSVo sVo)
        {
            initVo.offensiveGroupId = sVo.offensiveGroupId;
            initVo.offensiveCardId = sVo.offensiveCardId;
            initVo.roundEndTime = sVo.roundEndTime;
            MessageCenter.PostMessage(EMessage.Battle_JJC_time, initVo.roundEndTime);

            // Unlike ResetRoundInfo, a round change here only records curRound and leaves the
            // actors' round state alone.
            if (sVo.currRound != PureSingleton<HBattleDataMgr>.instance.curRound)
            {
                PureSingleton<HBattleDataMgr>.instance.curRound = sVo.currRound;
            }
        }

        #endregion

        /**当前关卡信息*/
        public CopyBaseCfg copyCfg
        {
            get
            {
                // Main battles read the main copy config; every other battle type reads the branch
                // config with the same levelId.
                if (battleType == EBattleType.Main)
                {
                    return BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetBaseCfg(levelId);
                }
                else
                {
                    return BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetBaseCfg(levelId);
                }
            }
        }

        /**对应地图ID的配置文件*/
        public MapCfg mapCfg
        {
            get { return initVo.mapCfg; }
        }

        /**天气效果*/
        public WeatherCfg weatherCfg
        {
            get { return initVo.weatherCfg; }
        }
        /*通道文件的信息*/
        public MapPassageCfg passageCfg
        {
            // Looked up again on each access through mapCfg.dynamicMap, so width, height and
            // PassNode each repeat this lookup.
            get { return PureSingleton<MapPassageCfgHelper>.instance.GetCfg(mapCfg.dynamicMap); }
        }

        /// <summary>
        /// Shown or hidden together with the map by HBattleMap.ShowOrHideMapObject.
        /// </summary>
        public GameObject weatherEffectGo;
    }
}
