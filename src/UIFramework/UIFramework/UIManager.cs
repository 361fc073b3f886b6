/*
 * Singleton panel manager. Instance finds or creates the UI root object and adds this component.
 * Its Awake sets the static instance, loads the mask atlas and blur texture from Resources, and
 * then initialises the base manager. The ShowPanel overload here registers a panel type for an ID
 * before showing it.
 */
using System;
using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// 界面管理器：挂在 "UI Root" 上，场景没有挂时第一次使用时挂上
    /// </summary>
    public class UIManager : UIBaseManager
    {
        private static UIManager instance;

        public static UIManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject root = GameObject.Find(UIRootName);
                    if (root == null)
                        root = new GameObject(UIRootName);
                    // On an active object, AddComponent runs Awake immediately, which assigns
                    // instance before the getter returns it.
                    root.AddComponent<UIManager>();
                }
                return instance;
            }
        }

        private void Awake()
        {
            instance = this;
            maskAtlas = Resources.Load<GameObject>("UI_Dialog/MaskAtlas").GetComponent<UIAtlas>();
            maskName = "mask";
            indistinctTexture = Resources.Load<Texture>("UI_Dialog/IndistinctBg");
            OnCreateManager();
            InitPanelManager();
        }

        /// <summary>
        /// 显示没有逻辑类的界面
        /// </summary>
        public UIBasePanel ShowPanel(Type panelType, EPanelID ePanelId, PanelData panelData)
        {
            // An ID that is already mapped keeps its first type, and panelType is then ignored.
            if (!allViewIdTypes.ContainsKey(ePanelId))
            {
                allViewIdTypes[ePanelId] = panelType;
            }
            return ShowPanel(ePanelId, panelData);
        }
    }
}
