/*
 * Shows one floating combat number over an actor. SetDamage reads a DamageVo and adds child
 * prefabs for a dodge, damage, healing, an absorbed amount or a critical hit. Update keeps the
 * object on screen above the actor: it projects the stored point with Camera.main and maps the
 * result through UICamera.mainCamera. AddFx adds an element-restraint effect to damage and healing
 * numbers.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗飘字
    /// </summary>
    public class UIDamageItem : MonoBehaviour
    {
        /// <summary>
        /// SetDamage looks up a child named BitmapFont in damagePrefab, recoverPrefab and
        /// absorbPrefab without a null check, so each of those prefabs needs that child with a
        /// BitmapFont component. evaPrefab and critPrefab are added as they are.
        /// </summary>
        public GameObject damagePrefab;
        public GameObject critPrefab;
        public GameObject recoverPrefab;
        public GameObject evaPrefab;
        public GameObject absorbPrefab;

        /// <summary>
        /// 目标位置
        /// </summary>
        private Vector3 targetPos;

        void Update()
        {
            // Runs every frame, so the number follows camera movement. The stored point is raised
            // one world unit on y before projection, so the number appears above the actor's
            // origin.
            var camera = Camera.main;
            // 获取角色的屏幕坐标
            var screenPos = camera.WorldToScreenPoint(targetPos + new Vector3(0f, 1f,0f));
            // 设置绘制屏幕坐标
            screenPos.z = 0;
            // Mapping the screen point through the UI camera turns a scene-camera screen position
            // into a world position for the UI hierarchy.
            screenPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
            transform.position = screenPos;
        }

        public void SetDamage(DamageVo damageVo)
        {
            // The actor's position is captured once. Later movement of the actor does not move
            // this number.
            targetPos = damageVo.Actor().transform.localPosition;
            // A dodge shows only the dodge prefab and skips every number, absorb and crit display.
            if (damageVo.eva)
            {
                GameObjectUtil.AddChild(gameObject, evaPrefab);
            }
            else
            {
                // The sign of dhp picks the display. A positive value is damage. A negative value
                // is healing shown as its absolute value, so dhp -35 shows 35. Zero shows neither.
                if (damageVo.dhp > 0)
                {
                    var damageGo = GameObjectUtil.AddChild(gameObject, damagePrefab);
                    if (damageGo)
                    {
                        var bitmapFont = damageGo.transform.Find("BitmapFont").GetComponent<BitmapFont>();
                        bitmapFont.text = damageVo.dhp.ToString();
                        AddFx(damageGo, bitmapFont, damageVo.restrainType);
                    }
                }
                else if (damageVo.dhp < 0)
                {
                    var recoverGo = GameObjectUtil.AddChild(gameObject, recoverPrefab);
                    if (recoverGo)
                    {
                        var bitmapFont = recoverGo.transform.Find("BitmapFont").GetComponent<BitmapFont>();
                        bitmapFont.text = Mathf.Abs(damageVo.dhp).ToString();
                        AddFx(recoverGo, bitmapFont, damageVo.restrainType);
                    }
                }
                // The absorbed amount is shown separately from dhp, so one hit can show both a
                // damage number and an absorb number. The absorb number gets no restraint effect.
                if (damageVo.Absorbamage > 0)
                {
                    var absorbGo = GameObjectUtil.AddChild(gameObject, absorbPrefab);
                    if (absorbGo)
                    {
                        var bitmapFont = absorbGo.transform.Find("BitmapFont").GetComponent<BitmapFont>();
                        bitmapFont.text = damageVo.Absorbamage.ToString();
                    }
                }
                // The crit marker appears only when a damage or healing number was shown, so a
                // crit with dhp 0 adds nothing.
                if (damageVo.crit && damageVo.dhp != 0)
                {
                    GameObjectUtil.AddChild(gameObject, critPrefab);
                }
            }

            // Update is called once right away, so the first rendered frame already has the
            // correct position instead of the prefab's default one.
            Update();
        }

        void AddFx(GameObject par, BitmapFont bf, EElementRestrainType restrainType)
        {
            // The None restraint type gets no effect.
            if (restrainType == EElementRestrainType.None) return;

            // The enum's integer value is appended to the effect name, so a value of 3 loads
            // FX_XK_03. A null load skips the effect.
            var prefab = AssetMgr.LoadFx("FX_XK_0" + (int)restrainType);
            if (prefab != null)
            {
                var item = GameObjectUtil.AddChild(par, prefab);
                var particleSystems = item.GetComponentsInChildren<ParticleSystem>();
                // Every particle system in the effect gets an EffectControl tied to the number's
                // alignRoot widget, with depth 1 and BACK render type. This layers the particles
                // relative to that text widget.
                particleSystems.ForEach(ps =>
                {
                    var effctControl = ps.gameObject.AddComponent<EffectControl>();
                    effctControl.m_target = bf.alignRoot.GetComponent<UIWidget>();
                    effctControl.m_depth = 1;
                    effctControl.m_type = EffectControl.RenderType.BACK;
                });
            }
        }

    }
}
