/*
 * Base component for the battle scene map. Awake registers the exit and show/hide message
 * handlers, creates the shared static timer managers and adds camera components. Start finds the
 * map object, adds audio and mouse input, creates the actors and spawns the target flag, then
 * calls Init. Init opens the battle panels and schedules a DoOnce of 1000 on timeMgr that hides
 * the loading view and plays the prelude. Update keeps the flag visible only while the map is
 * shown and an active actor exists, and OnDestroy removes the handlers that Awake added.
 */
using System;
using UnityEngine;
using UIFramework;

namespace battle
{
    public class HBattleMap : MonoBehaviour
    {
        /// <summary>
        /// Static, so each map's Awake replaces the managers that other code reaches through
        /// HBattleMap.timeMgr and HBattleMap.scaleTimeMgr.
        /// </summary>
        public static TimerManager timeMgr;
        public static TimerScaleManager scaleTimeMgr;

        private GameObject mapObject;
        protected AudioSource audioSource;

        private GameObject selectFlagGo;
        protected virtual void Awake()
        {
            // An exception is logged and swallowed, so a failure partway through leaves the later
            // steps, such as the camera components, undone.
            try
            {
                MessageCenter.AddMessage(EMessage.Battle_Exit, OnReturnToMainScene);

                MessageCenter.AddMessage<bool>(EMessage.Battle_ShowOrHideMap, ShowOrHideMapObject);

                timeMgr = new TimerManager();
                scaleTimeMgr = new TimerScaleManager();

                GameObject.Find("Main Camera").gameObject.AddComponent<HTouchCamera>();
                GameObject.Find("CameraParent").gameObject.AddComponent<HWrapCameraPos>();
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        protected virtual void Start()
        {
            try
            {
                mapObject = GameObject.Find("MapObject");
                audioSource = gameObject.AddComponent<AudioSource>();
                gameObject.AddComponent<HBattleMapMouse>();

                // mapInfo must already be set on HBattleDataMgr before Start runs, because its map
                // config supplies the background sound.
                SoundMgr.instance.PlayBgSound(mapInfo.mapCfg.bgs, true);

                OutLog.BattleLog("CreateActor", Time.time);
                HBattleActorUtil.CreateActor();

                GameObject flagPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/BattleTargetFlag");
                selectFlagGo = GameObjectUtil.AddChild(HBattleMapUtil.GetBattleMapTf.gameObject, flagPrefab);

                selectFlagGo.AddComponent<HBattleSelectFlag>();

                // Init runs last, after the actors and flag exist; subclasses may override it.
                Init();
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        protected virtual void Init()
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ActorTopFlag);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleActorHp);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleTargetFlag);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleDamage);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleFiexd);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TerrainEffect);

            // The callback runs only once, through the static timeMgr created in Awake.
            timeMgr.DoOnce(1000, delegate
            {
                MessageCenter.PostMessage(EMessage.Hide_View, (object)EPanelID.LoadingScene);
                PureSingleton<HBattleProcessMgr>.instance.PlayPrelude();
            }, false);
        }

        protected virtual void Update()
        {
            if (selectFlagGo)
            {
                // notSuper is false while ShowOrHideMapObject has hidden the map, so the flag
                // stays hidden during that time.
                selectFlagGo.gameObject.SetActive(notSuper && PureSingleton<HBattleDataMgr>.instance.curActivityActor);
            }
        }

        protected HBattleMapInfo mapInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
        }

        private bool notSuper = true;
        private void ShowOrHideMapObject(bool value)
        {
            notSuper = value;

            // Looked up here as well, because the message can arrive before Start has found the
            // object.
            if (mapObject == null)
            {
                mapObject = GameObject.Find("MapObject");
            }
            if (mapObject != null)
            {
                mapObject.gameObject.SetActive(value);
            }

            PureSingleton<HBattleDataMgr>.instance.mapInfo.weatherEffectGo.SetActive(value);
        }


        protected virtual void OnReturnToMainScene()
        {
            HBattleExitUtil.SwitchMainCity();
        }

        /// <summary>
        /// Removes the handlers added in Awake, so the message center keeps no callbacks into a
        /// destroyed map.
        /// </summary>
        private void OnDestroy()
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Exit, OnReturnToMainScene);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_ShowOrHideMap, ShowOrHideMapObject);
        }
    }
}
