/*
 * Holds the state of the running battle as a singleton: map data, the acting card and side, the
 * round counter and the auto-battle choice. Most setters post a MessageCenter message so other
 * code reacts to each change. SetBattleData starts a battle by building the map data and starting
 * the scene load. SetOffensiveCardId, called for turn and side-switch pushes, hands the turn to a
 * card and, through SetActivityActor, looks up its actor and triggers the auto-play check. Clear
 * resets the per-battle fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class HBattleDataMgr : PureSingleton<HBattleDataMgr>
    {
        public bool IsBattleScene;
        public bool IsSkip;

        private bool _isBattleing;
        public bool IsBattleing
        {
            get
            {
                return _isBattleing;
            }
            set
            {
                _isBattleing = value;
                // Every assignment posts Battle_Battleing with the new value, even when it equals
                // the old one.
                MessageCenter.PostMessage(EMessage.Battle_Battleing, _isBattleing);
            }
        }

        public HBattleMapInfo mapInfo { get; set; }

        private HBattleActorInfo _curActorInfo;
        public HBattleActorInfo curActorInfo
        {
            get
            {
                return _curActorInfo;
            }
        }

        private HBattleActor _curActivityActor;
        public HBattleActor curActivityActor
        {
            get
            {
                return _curActivityActor;
            }
        }

        /// <summary>
        /// 设置当前活动卡牌
        /// </summary>
        public void SetActivityActor(HBattleActorInfo value, bool cameraTarget)
        {
            OutLog.BattleLog("设置当前活动卡牌", value != null ? value.Name() : "null");

            // The camera is focused before the duplicate check, so setting the same card again
            // still recentres the view.
            if (cameraTarget && value != null)
            {
                MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, value.vector2);
            }

            // The same card, or null twice, ends here; during a replay a repeated non-null card
            // still calls AutoState.
            if (curActorInfo == value)
            {
                OutLog.BattleLog("重复设置当前活动卡牌，设置无效", value != null ? value.Name() : "null");

                if (PureSingleton<HReplayBattleMgr>.instance.replay && value != null)
                {
                    PureSingleton<HBattleAutoMgr>.instance.AutoState();
                }

                return;
            }

            _curActorInfo = value;

            if (value != null)
            {
                // The actor is found by side and card id. If none matches, _curActorInfo keeps the
                // new value while _curActivityActor is null, and no change message or AutoState
                // follows.
                _curActivityActor = PureSingleton<HBattleActorMgr>.instance.GetActor(value.groupId, value.cardId);
            }
            else
            {
                _curActivityActor = null;
            }

            if (_curActivityActor != null)
            {
                OutLog.BattleLog("设置当前活动卡牌成功", value.Name());

                MessageCenter.PostMessage(EMessage.Battle_Current_Actor_Change, _curActivityActor);

                if (curActorInfo.IsIdle())
                {
                    curActorInfo.SetIdle();
                }

                PureSingleton<HBattleAutoMgr>.instance.AutoState();
            }
        }

        public int sellGroudId { get; set; }

        private int _curGroupId = -1;
        /// <summary>
        /// 当前阵营
        /// </summary>
        public int curGroupId
        {
            get
            {
                return _curGroupId;
            }
            private set
            {
                _curGroupId = value;
                MessageCenter.PostMessage(EMessage.Battle_Group_Change);
            }
        }

        /// <summary>
        /// 设置出手者（阵营、卡牌ID）
        /// </summary>
        public void SetOffensiveCardId(int offensiveGroupId, long offensiveCardId)
        {
            OutLog.BattleLog("设置阵营&出手者", "GroupId:", offensiveGroupId, "CardId:", offensiveCardId);

            if (IsBattleing)
            {
                // The field is written first, so code reached from SetActivityActor already reads
                // the new side. The property assignment afterwards posts Battle_Group_Change only
                // once the acting card is set.
                _curGroupId = offensiveGroupId;
                SetActivityActor(mapInfo.GetActorInfo(offensiveGroupId, offensiveCardId), true);
                curGroupId = offensiveGroupId;
            }
        }

        public bool enemyAutoAi { get; set; }


        /// <summary>
        /// 是否自动战斗（卡牌）
        /// 敌方卡牌为手动不代表不是自动战斗，如果用户开启了自动战斗那么我们方卡牌也会处于自动战斗
        /// </summary>
        public bool autoAI
        {
            // Checks run in order and the first match wins. In RANK_ARENA an enemy card is always
            // automatic, and our card is automatic if the ranking rule or the user's setting says
            // so. Elsewhere our cards stay manual while nextPassMainId is below
            // battle_to_level_auto, e.g. 3 against 5. After that, enemies are automatic only with
            // enemyAutoAi; our cards are automatic with the user setting, or when they are a
            // friend NPC that is not the source.
            get
            {
                if (curActivityActor == null)
                {
                    return false;
                }

                if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.RANK_ARENA)
                {
                    return curActorInfo.isEnemy || WorldRule.battle_Ranking_isAuto || SettingData.setting.autoBattle;
                }

                if (PureSingleton<UICopyDataMgr>.instance.nextPassMainId < WorldRule.battle_to_level_auto && curActorInfo.isOur)
                {
                    return false;
                }

                if (enemyAutoAi && curActorInfo.isEnemy)
                {
                    return true;
                }

                if (SettingData.setting.autoBattle && curActorInfo.isOur)
                {
                    return true;
                }

                if (curActorInfo.isOur && curActorInfo.BaseActorType() == EActorType.FriendNpc && !curActorInfo.IsSource())
                {
                    return true;
                }

                return false;
            }

            set
            {
                // Compares with the saved setting, not with the getter's result, and writes and
                // saves it only on a change. Notifications follow only while a card is acting, and
                // AutoState is skipped while the AI is already playing.
                if (value != SettingData.setting.autoBattle)
                {
                    SettingData.setting.autoBattle = value;
                    SettingData.SaveUserSetting();

                    if (curActivityActor)
                    {
                        if (!PureSingleton<HBattleAIMgr>.instance.isAiPlaying)
                        {
                            PureSingleton<HBattleAutoMgr>.instance.AutoState();
                        }

                        MessageCenter.PostMessage(EMessage.Battle_Auto_AI);
                    }
                }
            }
        }

        private bool _actorActive;
        /// <summary>
        /// 场上卡牌是否处于主动状态
        /// </summary>
        public bool actorActive
        {
            get
            {
                return _actorActive;
            }
            set
            {
                _actorActive = value;

                // Only setting it false posts Battle_Actor_Action_End; HBattleRoundMgr also reads
                // this flag to delay a side switch.
                if (!_actorActive)
                {
                    MessageCenter.PostMessage(EMessage.Battle_Actor_Action_End);
                }
            }
        }

        private int _curRound;
        /// <summary>
        /// 当前回合
        /// </summary>
        public int curRound
        {
            get
            {
                return _curRound;
            }
            set
            {
                _curRound = value;
                MessageCenter.PostMessage(EMessage.Battle_Round_Change);
            }
        }

        public int maxRound
        {
            get
            {
                return mapInfo.mapCfg.maxRound;
            }
        }

        private int _currWave;
        /// <summary>
        /// 当前波数
        /// </summary>
        public int currWave
        {
            get
            {
                return this._currWave;
            }
            set
            {
                this._currWave = value;
            }
        }

        /// <summary>
        /// Managers such as HBattleSneerMgr add themselves here from their constructors.
        /// </summary>
        public readonly List<IDispose> mgrList = new List<IDispose>();

        /// <summary>
        /// 保存战斗数据
        /// </summary>
        public void SetBattleData(BattleInitPushSVo battleInitVo)
        {
            mapInfo = new HBattleMapInfo(battleInitVo);
            // Going through the setter turns off and saves the user's auto-battle setting if it
            // was on, so a battle set up here starts manual.
            autoAI = false;

            // mapInfo must be set before StartLoad, because the loading coroutine reads it through
            // this manager.
            HBattleLoadMgr.StartLoad();

            IsBattleScene = true;
            IsSkip = false;
        }

        public void Clear()
        {
            mapInfo = null;

            _curActivityActor = null;
            // Writing the fields directly posts no round or group change message; actorActive goes
            // through its setter and so posts Battle_Actor_Action_End.
            _curRound = 0;
            _curGroupId = -1;
            actorActive = false;
            enemyAutoAi = false;
        }
    }
}
