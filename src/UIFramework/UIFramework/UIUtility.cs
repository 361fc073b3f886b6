/*
 * Helpers for reparenting with layer propagation, reading and renumbering UIPanel depths, and
 * giving a panel a full-screen background. Both background helpers go through GetBg, which keeps
 * at most one background object per panel in maskBg. GetBg replaces that object when the requested
 * widget type differs, and resets its click and drag callbacks on each call.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

namespace NGUI.Utility
{
    /// <summary>
    /// 界面层级、深度与背景遮罩
    /// </summary>
    public static class UIUtility
    {
        private const int BgSize = 4000;

        public static void AddChildToTarget(Transform target, Transform child)
        {
            // Passing false keeps the child's local values, which are then reset so it sits at the
            // target's origin.
            child.SetParent(target, false);
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
            child.localScale = Vector3.one;
            // Every descendant takes the target's layer, unlike GameObjectUtil.AddChild, which
            // sets only the root.
            ChangeChildLayer(child, target.gameObject.layer);
        }

        public static void ChangeChildLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            foreach (Transform child in t)
            {
                ChangeChildLayer(child, layer);
            }
        }

        /// <summary>
        /// 目标下正在显示的界面的最大深度，没有时为 -1
        /// </summary>
        public static int GetMaxTargetDepth(Transform target)
        {
            // Inactive panels are skipped; with shown panels at depths 3 and 7, the result is 7.
            List<UIPanel> panels = GetPanelSorted(target.gameObject, false);
            return panels.Count == 0 ? -1 : panels[panels.Count - 1].depth;
        }

        /// <summary>
        /// 从 depth 开始依次重排目标内所有 UIPanel 的深度，返回最大深度
        /// </summary>
        public static int SetTargetMinPanel(GameObject target, int depth)
        {
            // Inactive panels are included. Starting at 10, panels at depths 5, 2 and 9 become 11,
            // 10 and 12, and 12 is returned; with no panels the result is depth - 1.
            List<UIPanel> panels = GetPanelSorted(target, true);
            for (int i = 0; i < panels.Count; i++)
            {
                panels[i].depth = depth + i;
            }
            return depth + panels.Count - 1;
        }

        private static List<UIPanel> GetPanelSorted(GameObject target, bool includeInactive)
        {
            List<UIPanel> panels = new List<UIPanel>(target.GetComponentsInChildren<UIPanel>(includeInactive));
            // List.Sort is unstable, so panels with equal depth may come out in either order.
            panels.Sort((a, b) => a.depth - b.depth);
            return panels;
        }

        public static void AddColliderBgToTarget(UIBasePanel panel, string maskName, UIAtlas atlas, bool isTransparent,
            UIEventListener.VoidDelegate click = null, UIEventListener.VectorDelegate drag = null)
        {
            UISprite sprite = GetBg<UISprite>(panel, click, drag);
            sprite.atlas = atlas;
            sprite.spriteName = maskName;
            // An alpha of 0.01 looks clear while the collider still catches touches; the other
            // mode darkens the screen to 70% black.
            sprite.color = isTransparent ? new Color(0f, 0f, 0f, 0.01f) : new Color(0f, 0f, 0f, 0.7f);
        }

        public static void AddIndistinctBgToTarget(UIBasePanel panel, Texture texture,
            UIEventListener.VoidDelegate click, UIEventListener.VectorDelegate drag)
        {
            GetBg<UITexture>(panel, click, drag).mainTexture = texture;
        }

        public static void RemoveColloderBgInTarget(UIBasePanel panel)
        {
            Object.Destroy(panel.maskBg);
            panel.maskBg = null;
        }

        /// <summary>
        /// 界面最底层的全屏背景，以界面ID命名，点击/拖动交给界面管理器
        /// </summary>
        private static T GetBg<T>(UIBasePanel panel, UIEventListener.VoidDelegate click, UIEventListener.VectorDelegate drag) where T : UIWidget
        {
            // A background of a different widget type is destroyed first, for example when
            // switching from the sprite mask to the blurred texture.
            if (panel.maskBg != null && panel.maskBg.GetComponent<T>() == null)
            {
                RemoveColloderBgInTarget(panel);
            }
            if (panel.maskBg == null)
            {
                GameObject bg = new GameObject(panel.ID.ToString());
                AddChildToTarget(panel.transform, bg.transform);
                // Being the first sibling with depth -1 keeps the background behind the panel's
                // other widgets.
                bg.transform.SetAsFirstSibling();
                T widget = bg.AddComponent<T>();
                widget.width = BgSize;
                widget.height = BgSize;
                widget.depth = -1;
                // The collider is what catches touches, and it matches the widget's 4000 by 4000
                // size.
                bg.AddComponent<BoxCollider>().size = new Vector3(BgSize, BgSize, 0f);
                panel.maskBg = bg;
            }
            // The callbacks are reassigned on each call, so passing null clears handlers set
            // earlier.
            UIEventListener listener = UIEventListener.Get(panel.maskBg);
            listener.onClick = click;
            listener.onDrag = drag;
            return panel.maskBg.GetComponent<T>();
        }
    }
}
