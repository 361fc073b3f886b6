/*
 * Runs a skill effect test scene in a loop. Awake registers the component as the static instance,
 * adds an audio source, initialises system settings and starts config loading. When loading ends
 * it adds camera components, reads the Attack, Defense and optional Fetters1 and Fetters2 objects,
 * and creates an actor for each. One frame later it moves the battle map forward by z and starts
 * playback. Each pass rolls the defender's evasion, plays the attacker's skill and any enabled
 * fetter skills against the defender, and counts finish callbacks so the next pass starts only
 * when every play has reported back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class TestSkillEffectMain : MonoBehaviour
    {
        [HideInInspector]
        public TestSkillActor AttackActor;
        [HideInInspector]
        public TestSkillActor DefenseActor;
        [HideInInspector]
        public TestSkillActor Fetters1Actor;
        [HideInInspector]
        public TestSkillActor Fetters2Actor;
        [HideInInspector]
        public TestSkillConfigMain AttackConfig;
        [HideInInspector]
        public TestSkillConfig Fetters1Config;
        [HideInInspector]
        public TestSkillConfig Fetters2Config;

        /// <summary>
        /// Offset along world forward, applied once to the battle map before the first pass.
        /// </summary>
        public float z = 0;

        /// <summary>
        /// Set in Awake, so a later instance replaces an earlier one.
        /// </summary>
        public static TestSkillEffectMain instance;

        protected AudioSource audioSource;

        void Awake()
        {
            instance = this;
            audioSource = gameObject.AddComponent<AudioSource>();
            SettingData.InitSystemSet();
            StartCoroutine(DownloadFiles());
        }

        void Update()
        {
            // Every timer in the list is advanced once per frame.
            TimerManager.timerList.ForEach(delegate (IAnimatable animatable)
            {
                animatable.AdvanceTime();
            });
        }

        IEnumerator DownloadFiles()
        {
            // Configs must be loaded before CreateActor, because SetCfg looks up skill effect
            // configs.
            yield return StartCoroutine(ConfigMgr.Init());
            LoadFinish();
        }

        private void LoadFinish()
        {
            GameObject.Find("CameraParent").AddComponent<HWrapCameraPos>();
            GameObject.Find("Main Camera").AddComponent<HTouchCamera>();
            CreateActor();
        }

        private void CreateActor()
        {
            // The Attack object must carry TestSkillConfigMain. SetCfg fills its fields from the
            // table, and StartPlay later reads them through AttackConfig.
            TestSkillConfigMain attackActor = GameObject.Find("Attack").GetComponent<TestSkillConfigMain>();

            attackActor.SetCfg();
            AttackActor = Create(attackActor);
            AttackConfig = attackActor;

            // The defender needs only the base fields, so it gets no SetCfg.
            TestSkillConfigBase defenseActor = GameObject.Find("Defense").GetComponent<TestSkillConfigBase>();
            DefenseActor = Create(defenseActor);

            // The fetter objects are looked up only when their flag is set, so a scene without
            // them works while the flags are off.
            if (attackActor.含羁绊1)
            {
                TestSkillConfig fettersActor1 = GameObject.Find("Fetters1").GetComponent<TestSkillConfig>();
                fettersActor1.SetCfg();
                Fetters1Actor = Create(fettersActor1);
                Fetters1Config = fettersActor1;
            }
            if (attackActor.含羁绊2)
            {
                TestSkillConfig fettersActor2 = GameObject.Find("Fetters2").GetComponent<TestSkillConfig>();
                fettersActor2.SetCfg();
                Fetters2Actor = Create(fettersActor2);
                Fetters2Config = fettersActor2;
            }

            // The map shift and the first play are delayed by one frame. For example, z=2 moves
            // the map 2 units along world forward.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, delegate ()
            {
                HBattleMapUtil.GetBattleMapTf.position += Vector3.forward * z;
                StartPlay();
            });

        }

        private TestSkillActor Create(TestSkillConfigBase config)
        {
            // The direction enum is cast to int for the card, and the alias is left empty.
            TestSkillCardVo cardVo = TestSkillCardVo.CreateBattleCardVo(config.配置ID, config.x, config.y, (int)config.d, string.Empty);
            return HBattleActorUtil.CreateTestSkillActor(cardVo);
        }

        public void PlaySound(string name)
        {
            // A null or empty name plays nothing and logs nothing.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            AudioClip audioClip = HBattleResCache.LoadSound(name);
            if (audioClip != null)
            {
                audioSource.PlayOneShot(audioClip);
            }
            else
            {
                Debug.LogWarning("PlaySound " + name + "Not Found");
            }
        }

        void StartPlay()
        {
            // Invalid settings end the loop entirely, because no later pass is scheduled.
            if (!CheckConfig())
            {
                return;
            }
            // The count starts at 1 for the attacker and rises once for each enabled fetter. With
            // both fetters on it reaches 3, and PlayFinish must then run three times before the
            // next pass.
            callbackNum = 1;

            // The draw runs from 0 to 9999, so a hit value of 10000 never sets eva, and 9000 sets
            // it on 999 of 10000 draws.
            DefenseActor.eva = UnityEngine.Random.Range(0, 10000) > AttackConfig.命中值;
            new TestSkillPlay().StartPlay(AttackActor, DefenseActor, CreateConfigEffect(AttackConfig), new Handler(PlayFinish));
            if (AttackConfig.含羁绊1)
            {
                callbackNum++;
                new TestSkillPlay().StartPlay(Fetters1Actor, DefenseActor, CreateConfigEffect(Fetters1Config), new Handler(PlayFinish), true);
            }
            if (AttackConfig.含羁绊2)
            {
                callbackNum++;
                new TestSkillPlay().StartPlay(Fetters2Actor, DefenseActor, CreateConfigEffect(Fetters2Config), new Handler(PlayFinish), true);
            }
        }

        /// <summary>
        /// The number of plays in the current pass that have not yet called back.
        /// </summary>
        int callbackNum;
        void PlayFinish()
        {
            // Only the last callback of a pass reaches zero and starts the next pass.
            callbackNum--;
            if (callbackNum == 0)
            {
                StartPlay();
            }
        }

        private bool CheckConfig()
        {
            // The attacker is checked first. Each enabled fetter config is checked only while
            // every earlier check has passed, so the first failing config stops the checks after
            // it.
            bool checkRight = CheckConfig(AttackConfig);
            if (AttackConfig.含羁绊1 && checkRight)
            {
                checkRight = CheckConfig(Fetters1Config);
            }
            if (AttackConfig.含羁绊2 && checkRight)
            {
                checkRight = CheckConfig(Fetters2Config);
            }
            return checkRight;
        }

        /// <summary>
        /// Copies the component's fields into a new SkillEffectCfg for one play. The hit value is
        /// not part of it.
        /// </summary>
        private SkillEffectCfg CreateConfigEffect(TestSkillConfig skillActor)
        {
            return new SkillEffectCfg
            {
                startSelfAnim = skillActor.起手自身动作,
                startSelfFx = skillActor.起手自身特效,
                startTargetAnim = skillActor.起手目标动作,
                startTargetFx = skillActor.起手目标特效,
                fly = skillActor.是否飞行,
                flyFx = skillActor.飞行特效,
                flyTriggerTime = skillActor.飞行特效触发时间,
                flySpeed = skillActor.飞行速度,
                flyExplosionFx = skillActor.爆炸特效,
                hitAnim = skillActor.命中受击动作,
                hitFx = skillActor.受击特效,
                damageTriggerTime = skillActor.伤害触发时间,
                evaTriggerTime = skillActor.闪避触发时间,
                evaInterval = skillActor.闪避持续时间,
                hitTriggerTime = skillActor.受击触发时间,
                startSound = skillActor.起手音效,
                hitSound = skillActor.受击音效,
                hitInterval = skillActor.受击持续时间,
                preSkillInterval = skillActor.前置技能时间间隔,
                postSkillInterval = skillActor.后置技能时间间隔,

                weapon1 = skillActor.武器1,
                skeleton1 = skillActor.绑定骨骼1,
                weapon2 = skillActor.武器2,
                skeleton2 = skillActor.绑定骨骼2,
            };
        }

        /// <summary>
        /// Requires a non-empty config ID and x and y within 1 to 10, so x=0 or x=11 fails. All
        /// three checks always run, so every problem with one config is logged together.
        /// </summary>
        private bool CheckConfig(TestSkillConfigBase skillActor)
        {
            bool result = true;
            if (string.IsNullOrEmpty(skillActor.配置ID))
            {
                OutLog.LogError("必要参数配置错误，检查" + skillActor.gameObject.name + "的'配置ID'参数");
                result = false;
            }
            if (skillActor.x <= 0 || skillActor.x > 10)
            {
                OutLog.LogError("必要参数配置错误，检查" + skillActor.gameObject.name + "的'x'参数");
                result = false;
            }
            if (skillActor.y <= 0 || skillActor.y > 10)
            {
                OutLog.LogError("必要参数配置错误，检查" + skillActor.gameObject.name + "的'y'参数");
                result = false;
            }
            return result;
        }
    }
}
