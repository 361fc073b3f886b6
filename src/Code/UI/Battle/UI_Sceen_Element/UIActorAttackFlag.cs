/*
 * Marker placed on an attack target. SetCamp records the target and tints the particle system
 * green or red depending on the enemy flag. It also adds an extra effect when the target is on the
 * other side from the current actor and their elements have a restrain relation. Update keeps the
 * marker slightly above the target and the extra effect over the target's model top in UI space.
 * Disabling the component destroys that effect.
 */
using UnityEngine;

namespace battle
{
    public class HActorAttackFlag : MonoBehaviour
    {
        private Transform psTf;
        public HBattleActor targetActor { get; private set; }
        private GameObject Fx_kezhi;

        /// <summary>
        /// 设定阵营
        /// </summary>
        /// <param name="enemy">是否是敌我</param>
        public void SetCamp(GameObject parent,HBattleActor mActor,bool enemy)
        {
            targetActor = mActor;
            psTf = transform.Find("Particle System");
            // Without the child particle system the method returns before the target check, so no
            // extra effect is added.
            if (psTf == null)
            {
                return;
            }
            try
            {
                if (enemy == false)
                {
                    var particleSystem = transform.Find("Particle System").GetComponent<ParticleSystem>();
                    particleSystem.startColor = Color.green;
                }
                else
                {
                    var particleSystem = transform.Find("Particle System").GetComponent<ParticleSystem>();
                    particleSystem.startColor = Color.red;
                }
            }
            catch (System.Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
            if (mActor.actorInfo.isOur != curActorInfo.isOur && HActorElementUtil.GetRestrainType(curActorInfo.ElementType(), mActor.actorInfo.ElementType()) != EElementRestrainType.None)
            {
                Fx_kezhi = GameObjectUtil.AddChild(parent, HBattleResCache.LoadFx("FX_1_2bei"));
            }
        }

        private void Update()
        {
            if (targetActor && targetActor.transform)
            {
                // Lifts the marker 0.03 units above the target's origin.
                transform.position = targetActor.transform.position + new Vector3(0, 0.03f, 0);
            }
            if (Camera.main != null && Fx_kezhi != null && targetActor != null)
            {
                var v = Camera.main.WorldToScreenPoint(targetActor.modelTop.position);
                // Zeroing depth before converting places the effect on the UI camera's plane, the
                // same screen-to-UI mapping the other scene elements use.
                v.z = 0;
                v = UICamera.mainCamera.ScreenToWorldPoint(v);
                Fx_kezhi.transform.position = v;
            }
        }

        private void OnDisable()
        {
            GameObjectUtil.Destroy(Fx_kezhi);
        }

        HBattleActorInfo curActorInfo
        {
            get { return HBattleDataMgr.instance.curActorInfo; }
        }

        public bool IsLarge
        {
            get { return curActorInfo.isLargeBoss; }
        }
    }
}
