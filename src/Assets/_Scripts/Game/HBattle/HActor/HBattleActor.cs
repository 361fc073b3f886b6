/*
 * The presentation side of a battle actor. On Start it sets its scale by boss kind, loads and
 * attaches the card model, finds the pelvis and "Top" bones, places itself from actorInfo, and
 * adds the HActorMove and HActorAnimator helpers. actorInfo must be assigned before Start runs;
 * HBattleActorUtil does this right after AddComponent. Enabling, disabling and destroying post
 * show, hide and remove messages, and the add message is posted one frame after Start. Start runs
 * inside one try, so a failure partway through leaves the later steps undone and is only logged.
 */
using System;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗角色 表现层
    /// </summary>
    public class HBattleActor : MonoBehaviour
    {
        #region 数据
        protected GameObject modelGo;
        protected GameObject shadow;
        protected Transform _pelvis;
        protected Transform _modelTop;
        protected Animator animator;

        public HBattleActorInfo actorInfo;
        public HActorMove actorMove;
        public HActorAnimator actorAnimator;
        #endregion

        void Start()
        {
            try
            {
                // Scale is 1.6 for a large boss, 1.2 for another boss, and 0.8 for everyone else.
                if (actorInfo.isLargeBoss)
                {
                    transform.localScale = Vector3.one * 1.6f;
                }
                else
                {
                    if (actorInfo.IsBoss())
                    {
                        transform.localScale = Vector3.one * 1.2f;
                    }
                    else
                    {
                        transform.localScale = Vector3.one * 0.8f;
                    }
                }
                shadow = transform.Find("shadow").gameObject;
                GameObject modelPf = HBattleResCache.LoadCard(actorInfo.Model());
                if (modelPf!=null)
                    modelGo = GameObjectUtil.AddChild(gameObject, modelPf);
                if (shadow)
                    shadow.SetActive(SettingData.setting.quality == SettingInfo.GraphicQuality.Low);//低配情况阴影开启
                _pelvis = Util.FindSkeletonInChildren(transform, "Bip001 Pelvis");//中心节点
                _modelTop = Util.FindSkeletonInChildren(transform, "Top");//头顶位置点
                animator = GetComponentInChildren<Animator>();
                // The actor is placed from its grid data before the move and animation helpers are
                // added.
                SetPositionChanged();
                actorMove = gameObject.AddComponent<HActorMove>().Init(this);
                actorAnimator = gameObject.AddComponent<HActorAnimator>().Init(animator);
                // The add message waits one frame through the map's time manager.
                HBattleMap.timeMgr.DoFrameOnce(1, new Handler(NextFrameExecute));
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        //next frame ececute
        private void NextFrameExecute()
        {
            MessageCenter.PostMessage(EMessage.Battle_Add_Actor, this);
        }

        void Update()
        {
        }
        /// <summary>
        /// 角色 位置 同步处理 (因该算数据层处理范围边界。战斗位置边界关联。)
        /// </summary>
        public virtual void SetPositionChanged()
        {
            transform.localPosition = HBattleMapPositionUtil.GetPosition(actorInfo.x, actorInfo.y);
            // Yaw is direction times 90: d = 2 faces 180 degrees.
            transform.localRotation = Quaternion.Euler(new Vector3(0f, (int)actorInfo.d * 90, 0f));
        }
        /// <summary>
        /// 模型坐标获取
        /// </summary>
        public Transform modelCentre
        {
            get
            {
                // Falls back to the root transform when no pelvis bone was found.
                return _pelvis ?? transform;
            }
        }
        public Transform modelTop
        {
            get
            {
                // Falls back through modelCentre, so the lookup order is the top point, then the
                // pelvis, then the root.
                return _modelTop ?? modelCentre;
            }
        }

        private void OnDisable()
        {
            MessageCenter.PostMessage(EMessage.Battle_Hide_Actor, this);
        }

        private void OnEnable()
        {
            MessageCenter.PostMessage(EMessage.Battle_Show_Actor, this);
        }

        void OnDestroy()
        {
            MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, this);
        }

        public HBattleMapInfo mapInfo
        {
            get
            {
                // Read from the data manager singleton on every access; nothing is stored here.
                return HBattleDataMgr.instance.mapInfo;
            }
        }
    }
}
