/*
 * Opens NGUI panels by ID and tracks them. ShowPanel gets a panel from the allViews cache or loads
 * its prefab (OnLoadPanelPrefab), sets its depth and background once per show (OnReadyToShow),
 * then marks it shown (OnPanelShowing), links it into a back chain (NavigationHandler) and may
 * make it the current panel (SetCurrentPanel). Each panel is parented under one of eight per-type
 * roots that checkViewRootExited creates under UIRoot, and its panel type also picks a depth
 * floor. HidePanel removes a panel from shownPanels and records the hide time in willDestroy. A
 * periodic sweep started by InitPanelManager destroys panels that have stayed hidden for
 * DestroyTime seconds.
 */
using System;
using NGUI.Utility;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace UIFramework
{
    public  class UIBaseManager : MonoBehaviour
    {
        /// <summary>
        /// Orders panels by MinDepth, lowest first: left 100 and right 220 give -120, so left sorts
        /// before right.
        /// </summary>
        protected class CompareBaseView : IComparer<UIBasePanel>
        {
            /// <summary>
            /// Shared comparer instance, so callers can sort without creating a new one.
            /// </summary>
            public static CompareBaseView instance = new CompareBaseView();

            public int Compare(UIBasePanel left, UIBasePanel right)
            {
                return left.MinDepth - right.MinDepth;
            }
        }

        /// <summary>
        /// Callback given to ShowPanel; it receives the panel after its panelData, depth and
        /// background are set but before the panel is marked shown.
        /// </summary>
        public delegate void UIPanelCall(UIBasePanel panel);

        /// <summary>
        /// Cache of every loaded panel by ID. OnLoadPanelPrefab fills it and GetPanel reads it;
        /// DestroyPanel, DestoryAllPanel and InitPanelManager remove entries.
        /// </summary>
        protected Dictionary<EPanelID, UIBasePanel> allViews;

        /// <summary>
        /// Panels currently shown. OnPanelShowing adds entries and HidePanel removes them;
        /// IsOnShowing, ClosePanel and the back methods read only this dictionary.
        /// </summary>
        protected Dictionary<EPanelID, UIBasePanel> shownPanels;


        /// <summary>
        /// Hidden panel ID mapped to the Time.realtimeSinceStartup value at which it was hidden;
        /// showing the panel again removes its entry.
        /// </summary>
        protected Dictionary<EPanelID, float> willDestroy = new Dictionary<EPanelID, float>();

        /// <summary>
        /// Collects expired IDs during the sweep so that willDestroy is not changed while it is
        /// being enumerated, which would throw InvalidOperationException.
        /// </summary>
        private List<EPanelID> willDestryID = new List<EPanelID>();

        /// <summary>
        /// Ten minutes in seconds, compared with differences of Time.realtimeSinceStartup.
        /// </summary>
        private float DestroyTime = 10 * 60f;
        /// <summary>
        /// Component type to add when a loaded prefab has no UIBasePanel. Only ShowPanel&lt;T&gt;
        /// fills it, and the first type registered for an ID is kept.
        /// </summary>
        protected Dictionary<EPanelID, Type> allViewIdTypes;

        /// <summary>
        /// Panels that NavigationHandler treats as one group, so switching among them does not
        /// stack them in the back chain.
        /// </summary>
        protected List<EPanelID> exclusionIds = new List<EPanelID>() {
            EPanelID.CardLibrary,
            EPanelID.Equip,
            EPanelID.Bag,
            EPanelID.Achievement,
            EPanelID.Pokedex,
            EPanelID.Friend,
        };

        /// <summary>
        /// Panel that back navigation starts from. Only SetCurrentPanel sets it, and only for
        /// panels with CanSetCurrentPanel. HidePanel and HideAllShownPanel clear it.
        /// </summary>
        protected UIBasePanel CurFirstShownPanel;

        /// <summary>
        /// Falls back to this component's transform in checkViewRootExited.
        /// </summary>
        protected Transform UIRoot;                       // UI Root transform

        private Transform UIDialogPanelRoot;              // UI.UIDialogPanel Root transform

        private Transform UILoadingPanelRoot;             // UI.UILoadingPanel Root transform

        private Transform UIGuidePanelRoot;               // UI.UIGuidePanel Root transform

        private Transform UISecondaryPanelRoot;           // UI.UISecondaryPanel Root transform

        private Transform UITopBarPanelRoot;              // UI.UITopBarPanel Root transform

        private Transform UIFirstPanelRoot;               // UI.UIFirstPanel Root transform

        private Transform UIFixedPanelRoot;               // UI.UIFixedPanel Root transform

        private Transform UIMainCityPanelRoot;            // UI.UIMainCityPanel Root transform

        protected bool isNeedWaitHideOver;

        #region UIPanel card prepare depth
        /// <summary>
        /// Depth floors, one per panel type. AdjustBasePanelDepth raises a new panel's depth to at
        /// least its type's floor, so by floor Dialog (320) sits above Waiting (300), Guide (290),
        /// Secondary (220), TopBar (200), First (100), Fixed (50) and MainCity (2).
        /// </summary>
        private int              dialogViewPath       = 320;    // dialog on view depth

        private int              loadingViewPath      = 300;    // loading on view dpeth

        private int              guideViewDepth       = 290;    // guide on view depth

        private int              secondaryViewDepth   = 220;    // Secondary panels depth

        private int              topBarViewDepth      = 200;    // topbar on view depth

        private int              firstViewDepth       = 100;    // first on view  depth

        private int              fixedViewDepth       = 50;     // Fixed of view depth

        private int              mainCityViewDepth    = 2;      // Main city of view depth

        #endregion

		#region UI Port reference
        /// <summary>
		/// mask texture of UIBasePanel
		/// </summary>
		[HideInInspector]
        public UIAtlas maskAtlas;

		/// <summary>
		/// mask name of UIBasePanel
		/// </summary>
		[HideInInspector]
        public string maskName;

		/// <summary>
		/// indistinct texture of UIBasePanel
		/// </summary>
		[HideInInspector]
        public Texture indistinctTexture;

        public const string UIRootName = "UI Root";

		#endregion

        /// <summary>
        /// Creates the three dictionaries at construction, so the other methods can use them before
        /// InitPanelManager runs.
        /// </summary>
        public UIBaseManager()
        {
            allViews = new Dictionary<EPanelID, UIBasePanel>();

            shownPanels = new Dictionary<EPanelID, UIBasePanel>();

            allViewIdTypes = new Dictionary<EPanelID, Type>();
        }

        /// <summary>
        /// Builds the per-type roots up front. ShowPanel repeats the check, so the roots exist
        /// either way.
        /// </summary>
        public virtual void OnCreateManager()
        {
            checkViewRootExited();
        }

        /// <summary>
        /// 初始化UI管理器
        /// </summary>
        public virtual void InitPanelManager()
        {
            // 清除已显示和未显示的界面数据
             if (allViews != null)
            {
                // Only the dictionaries are emptied here; the cached panels get no
                // OnDestroyPanelObject call.
                allViews.Clear();
            }
            if (shownPanels!=null)
            {
                shownPanels.Clear();
            }

            // Periodic sweep. It destroys each panel whose recorded hide time is at least
            // DestroyTime old and drops its willDestroy entry.
            TimerBaseManager<TimerManager>.instance.DoLoop(60000, () =>
            {
                try
                {
                    foreach (var item in willDestroy)
                    {
                        // Example: a panel hidden at 100 s is kept at a sweep at 650 s (550 < 600)
                        // and destroyed at a sweep at 710 s (610 >= 600).
                        if ((Time.realtimeSinceStartup - item.Value) >= DestroyTime)
                        {
                            if (allViews.ContainsKey(item.Key))
                            {
                                allViews[item.Key].Destroy();
                            }
                            // The ID is queued for removal even when allViews no longer holds it,
                            // so stale entries still leave willDestroy.
                            willDestryID.Add(item.Key);
                        }
                    }
                    // Removal happens after the foreach has finished, because removing keys during
                    // enumeration would throw.
                    willDestryID.ForEach(a =>
                    {
                        if (willDestroy.ContainsKey(a))
                        {
                            willDestroy.Remove(a);
                        }
                    });
                    willDestryID.Clear();
                }
                catch (Exception ex)
                {
                    // Any exception in the sweep is logged here, so it does not escape the timer
                    // callback.
                    OutLog.LogError(ex.Message, ex.StackTrace);
                }
            });
        }

        /// <summary>
        /// 显示或者创建一个界面，内部会自动判断是否需要加載面板 
        /// </summary>
        /// <param name="ePanelId">界面id</param>
        /// <param name="panelData">界面初始化参数</param>
        /// <param name="logicInitData">界面初始化回调</param>
        public virtual T ShowPanel<T>(EPanelID ePanelId, PanelData panelData = null, UIPanelCall logicInitData = null) where T : UIBasePanel
        {
            // Registers T only for an ID seen for the first time; later calls with another T leave
            // the stored type unchanged.
            if (!allViewIdTypes.ContainsKey(ePanelId))
            {
                allViewIdTypes[ePanelId] = typeof(T);
            }
            UIBasePanel basePanel = ShowPanel(ePanelId, panelData, logicInitData);
            // Yields null when loading failed or when the panel is not a T.
            T t = basePanel as T;
            return t;
        }

        public UIBasePanel ShowPanel(EPanelID ePanelId, PanelData panelData = null, UIPanelCall logicInitData = null)
        {
            Debug.Log("[UIBaseView] - ShowView, viewId : " + ePanelId);
            // Showing the current panel again returns it at once: its panelData is not replaced
            // and the callback does not run. Unity's bool conversion treats a destroyed panel as
            // false here.
            if (CurFirstShownPanel && CurFirstShownPanel.ID == ePanelId)
            {
                return CurFirstShownPanel;
            }
            // The roots must exist before loading, because GetTargetRoot and AdjustBasePanelDepth
            // read them.
            checkViewRootExited();

            UIBasePanel basePanel = OnReadyToShow(ePanelId, panelData);

            if (basePanel)
            {
                try
                {
                    // The callback runs before OnPanelShowing, so CurFirstShownPanel still refers
                    // to the previous panel while it runs.
                    if (logicInitData != null)
                    {
                        logicInitData(basePanel);
                    }
                    // OnPanelShowing adds the panel to shownPanels first; NavigationHandler's
                    // HidePanel call then removes only the old panel's entry.
                    OnPanelShowing(basePanel, ePanelId);
                    // Must run before SetCurrentPanel, because it reads CurFirstShownPanel as the
                    // previous panel to link back to and possibly to hide.
                    NavigationHandler(basePanel);

                    // 设置当前正在显示的容器
                    SetCurrentPanel(basePanel);
                }
                catch (Exception ex)
                {
                    // The error is logged and the panel is still returned, even if only some of
                    // the steps above ran.
                    OutLog.LogError(ex.Message, ex.StackTrace);
                }
            }
            return basePanel;
        }

        /// <summary>
        /// ready to show logic
        /// </summary>
        /// <param name="ePanelId"></param>
        /// <param name="panelData"></param>
        protected virtual UIBasePanel OnReadyToShow(EPanelID ePanelId, PanelData panelData = null)
        {
            // 显示界面， 先从已缓存的字典查找
            UIBasePanel basePanel = null;
            // A cache hit skips loading; GetPanel returns null when the ID was never loaded or has
            // been removed.
            basePanel = GetPanel(ePanelId);

            if (!basePanel)
            {
                // 如果第一次界面没有创建， 就创建一个界面
                basePanel = OnLoadPanelPrefab(ePanelId);

                if (!basePanel)
                {
                    return null;
                }
            }

            // panelData is replaced on every show, including with null when none is passed.
            basePanel.panelData = panelData;
            // Depth and background are applied only when the panel is not already shown, so
            // showing a visible panel again keeps its depth.
            if (!basePanel.IsShown)
            {
                // 调整界面的深度
                AdjustBasePanelDepth(basePanel);

                AddColliderBgForPanel(basePanel);
            }

            return basePanel;
        }

        /// <summary>
        /// 加载界面资源动作
        /// </summary>
        /// <param name="ePanelId">界面id</param>
        public virtual UIBasePanel OnLoadPanelPrefab(EPanelID ePanelId)
        {
            UIBasePanel basePanel = null;
            // 获取该实体的预制件， 并且实例化
            // 通过懒加载模式， 读取界面路径动态加载界面
            string path = UIViewPath.GetByKey(ePanelId);
            // An ID with no registered path is logged and yields null, which ShowPanel passes back
            // to the caller.
            if (StringUtil.isEmpty(path))
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "{0}::OnLoadViewPrefab load prefab error, path is null, viewid : {1}", GetType().Name, ePanelId);

                return null;
            }

            GameObject prefab = AssetMgr.LoadUIPrefab(path);
            if (prefab != null)
            {
                // Instantiates a copy of the prefab, so the loaded asset itself is never shown,
                // and activates it.
                GameObject gameObject = (GameObject)Instantiate(prefab);
                NGUITools.SetActive(gameObject, true);
                // 得到对象的脚本
                basePanel = gameObject.GetComponent<UIBasePanel>();
                // When the prefab carries no UIBasePanel, the type registered by ShowPanel<T> is
                // added. The dictionary indexer throws KeyNotFoundException if no type was ever
                // registered for this ID.
                if (basePanel == null)
                {
                    basePanel = gameObject.AddComponent(allViewIdTypes[ePanelId]) as UIBasePanel;
                    if (!basePanel)
                    {
                        OutLog.LogError("UIManager::OnLoadViewPrefab get UIBaseView error, Can not found the UIBaseView in the prefab! prefab path : " + path);
                        return null;
                    }
                } 
                basePanel.ID = ePanelId;
                // 将该实体设置为canvas下在的子对象
                Transform target = GetTargetRoot(basePanel.m_PanelProperty.panelType);
                target.AddChild(basePanel);
                // 将该实体放入字典中保存， 现在缓存池中
                allViews[ePanelId] = basePanel;
            }
            else
            {
                OutLog.LogError("[UIManager] OnLoadViewPrefab load prefab fail, view id : " + ePanelId + ", prefabPath : " + path);
            }

            return basePanel;
        }

        private void NavigationHandler(UIBasePanel basePanel)
        {
            // Sets the back link (lastPanel). It is cleared unless there is a current panel, the
            // new panel allows navigation and the current panel is not Chat.
            if (CurFirstShownPanel && basePanel.CanSetNavigation && CurFirstShownPanel.ID != EPanelID.Chat)
            {
                if (exclusionIds.Contains(basePanel.ID))
                {
                    // Example: the current panel is Bag, whose lastPanel is a panel outside the
                    // group. Opening Equip links Equip straight to that outside panel, so going
                    // back from Equip skips Bag.
                    if (exclusionIds.Contains(CurFirstShownPanel.ID) && CurFirstShownPanel.lastPanel && !exclusionIds.Contains(CurFirstShownPanel.lastPanel.ID))
                    {
                        basePanel.lastPanel = CurFirstShownPanel.lastPanel;
                    }
                    else if (exclusionIds.Contains(CurFirstShownPanel.parentId) && CurFirstShownPanel.lastPanel && CurFirstShownPanel.lastPanel.lastPanel && !exclusionIds.Contains(CurFirstShownPanel.lastPanel.lastPanel.ID))
                    {
                        basePanel.lastPanel = CurFirstShownPanel.lastPanel.lastPanel;
                    }
                    else if (exclusionIds.Contains(CurFirstShownPanel.ID) || exclusionIds.Contains(CurFirstShownPanel.parentId))
                    {
                        // The group could not be left within one or two steps, so the new panel
                        // gets no back target.
                        basePanel.lastPanel = null;
                    }
                    else
                    {
                        basePanel.lastPanel = CurFirstShownPanel;
                    }
                    
                }
                else
                {
                    // Panels outside the group always link to the current panel.
                    basePanel.lastPanel = CurFirstShownPanel;
                }
            }
            else
            {
                basePanel.lastPanel = null;
            }
            
            
            // A First panel replaces the current panel: the old one is hidden. HidePanel clears
            // CurFirstShownPanel, and SetCurrentPanel sets it again in the same frame, so
            // HidePanel's next-frame check normally finds a current panel.
            if (CurFirstShownPanel && basePanel.m_PanelProperty.panelType == UIPanelType.First)
            {
                HidePanel(CurFirstShownPanel.ID);
            }
        }

        /// <summary>
        /// 得到已缓存的界面
        /// </summary>
        /// <param name="id"></param>
        public UIBasePanel GetPanel(EPanelID id)
        {
            if (allViews.ContainsKey(id))
            {
                return allViews[id];
            }
            return null;
        }

        public UIBasePanel GetCurrentShownPanel()
        {
            return CurFirstShownPanel;
        }

        /// <summary>
        /// 判断该界面是不是正在显示
        /// </summary>
        /// <param name="id"></param>
        public bool IsOnShowing(EPanelID id)
        {
            if (shownPanels.ContainsKey(id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 界面准备显示
        /// </summary>
        /// <param name="panel">将要显示的界面</param>
        private void OnPanelShowing(UIBasePanel panel, EPanelID ePanelId)
        {
            // The previous current panel is deactivated but stays in shownPanels; HidePanel is
            // what removes entries.
            if (CurFirstShownPanel && CurFirstShownPanel.ID != ePanelId)
            {
                CurFirstShownPanel.Deactive();
            }

            shownPanels[ePanelId] = panel;
            panel.SetShowPanel();
            panel.Active();          
            // Showing a panel again cancels its pending timed destruction.
            if (willDestroy.ContainsKey(ePanelId))
            {
                willDestroy.Remove(ePanelId);
            }
        }
        
        /// <summary>
        /// 清除已经打开的一个界面，该隐藏的界面ID
        /// </summary>
        /// <param name="ePanelId"></param>
        private bool HidePanel(EPanelID ePanelId)
        {
            // IDs that are not shown are ignored and return false.
            if (shownPanels.ContainsKey(ePanelId) == false)
                return false;
            
            // Read before the entry is removed, because the delayed callback runs a frame later,
            // when shownPanels no longer holds the panel.
            bool isFirst = shownPanels[ePanelId].m_PanelProperty.panelType == UIPanelType.First;

            // One frame later, if nothing has become current, it posts Back_Main_City. During
            // play, closing a First panel also reopens MainCity.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
            {
                if (CurFirstShownPanel == null)
                {
                    MessageCenter.PostMessage(EMessage.Back_Main_City);
                    if (UIMainCityDataMgr.isGameing && isFirst)
                    {
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
                    }
                }
            });

            UIBasePanel panel = shownPanels[ePanelId];
            shownPanels.Remove(ePanelId);

            // Deactivates the panel and marks it hidden; its object stays cached in allViews.
            panel.Deactive();
            panel.SetHidePanel();
  
            // Clears the current panel whenever the hidden panel is a kind that could have been
            // current.
            if (panel.CanSetCurrentPanel)
            {
                CurFirstShownPanel = null;
            }

            // Waiting, Dialog and LabDialog are never queued for timed destruction. Other panels
            // get their hide time recorded, or refreshed if already queued.
            if (ePanelId != EPanelID.Waiting && ePanelId != EPanelID.Dialog && ePanelId != EPanelID.LabDialog)
            {
                if (willDestroy.ContainsKey(ePanelId))
                {
                    willDestroy[ePanelId] = Time.realtimeSinceStartup;
                }
                else
                {
                    willDestroy.Add(ePanelId, Time.realtimeSinceStartup);
                }
            }
            
            return true;
        }

        /// <summary>
        /// 返回上一个界面
        /// </summary>
        /// <param name="ePanelId"></param>
        private bool BackHidePanel(EPanelID ePanelId)
        {
            // A panel that is not shown counts as already closed.
            if (shownPanels.ContainsKey(ePanelId) == false)
                return true;

            UIBasePanel panel = shownPanels[ePanelId];
            HidePanel(ePanelId);

            // Shows the previous panel again through OnPanelShowing only, without
            // NavigationHandler. That panel's own lastPanel is therefore kept, and repeated back
            // calls walk the whole chain. Depth and background are not reapplied.
            if (panel.lastPanel)
            {
                OnPanelShowing(panel.lastPanel, panel.lastPanel.ID);
                SetCurrentPanel(panel.lastPanel);
            }
            return true;
        }
        
        public void BackNavigation()
        {
            if (CurFirstShownPanel)
            {
                BackHidePanel(CurFirstShownPanel.ID);
            }
        }

        /// <summary>
        /// Cutting the link first means the current panel is hidden with nothing reshown.
        /// HidePanel's next-frame check then finds no current panel and posts Back_Main_City.
        /// </summary>
        public void BackHome()
        {
            if (CurFirstShownPanel)
            {
                CurFirstShownPanel.lastPanel = null;
                BackHidePanel(CurFirstShownPanel.ID);
            }
        }

        /// <summary>
        /// 设置当前正在显示的容器
        /// </summary>
        /// <param name="basePanel"></param>
        private void SetCurrentPanel(UIBasePanel basePanel)
        {
            // Panels without CanSetCurrentPanel are shown without becoming current, so back
            // navigation ignores them.
            if (basePanel.CanSetCurrentPanel)
            {
                CurFirstShownPanel = basePanel;
                // One frame later, if a current panel still exists, the main city is told to leave
                // and its view is hidden.
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
                {
                    if (CurFirstShownPanel)
                    {
                        MessageCenter.PostMessage(EMessage.Leave_Main_City);
                        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.MainCity);
                    }
                });
                
            }
        }

        /// <summary>
        /// 删除内存中这个界面
        /// </summary>
        /// <param name="id"></param>
        public virtual bool DestroyPanel(EPanelID id, System.Action onComplete = null)
        {
            // Removes the panel from both dictionaries and destroys its object. If the ID is in
            // allViews, that instance is the one used.
            UIBasePanel basePanel = null;
            if (shownPanels.ContainsKey(id))
            {
                basePanel = shownPanels[id];
                shownPanels.Remove(id);
            }
            if (allViews.ContainsKey(id))
            {
                basePanel = allViews[id];
                allViews.Remove(id);
            }

            if (basePanel)
            {
                basePanel.OnDestroyPanelObject();
            }

            return false;
        }

        /// <summary>
        /// 清除当前所有界面
        /// </summary>
        public virtual void DestoryAllPanel(bool includeFixed = true)
        {
            // With includeFixed true every cached panel is destroyed; with false, Fixed panels
            // stay cached. shownPanels is emptied in both cases.
            Debug.Log("[UIManager] ClearAllView allViews : " + allViews.Count + ", shownViews : " + shownPanels.Count);
            if (allViews != null && allViews.Count > 0)
            {
                if (includeFixed)
                {
                    allViews.Values.ForEach(basePanel =>
                    {
                        basePanel.OnDestroyPanelObject();
                    });
                    allViews.Clear();
                }
                else
                {
                    // Keys are collected first and removed after the iteration, so allViews is not
                    // changed while it is being enumerated.
                    List<EPanelID> removeId = new List<EPanelID>();
                    allViews.ForEach(view =>
                    {
                        UIBasePanel panel = view.Value;
                        if (panel.m_PanelProperty.panelType != UIPanelType.Fixed)
                        {
                            panel.OnDestroyPanelObject();
                            removeId.Add(view.Key);
                        }
                    });

                    for (int i = 0; i < removeId.Count; i++)
                    {
                        allViews.Remove(removeId[i]);
                    }
                }

                shownPanels.Clear();
            }
        }

        /// <summary>
        /// 隐藏当前正在显示的界面
        /// </summary>
        public void HideAllShownPanel(bool includeFixed = true)
        {
            // Created only when a non-Fixed panel is found. Hiding goes through HidePanelDirectly,
            // not HidePanel, so no willDestroy entry is made and no next-frame main city check is
            // scheduled.
            List<EPanelID> removedKey = null;
            if (!includeFixed)
            {
                shownPanels.ForEach(viewPair =>
                {
                    if (viewPair.Value.m_PanelProperty.panelType != UIPanelType.Fixed)
                    {
                        if (removedKey == null)
                        {
                            removedKey = new List<EPanelID>();
                        }

                        removedKey.Add(viewPair.Key);
                        viewPair.Value.HidePanelDirectly();
                    }
                });

                if (removedKey != null)
                {
                    for (int i = 0; i < removedKey.Count; i++)
                    {
                        shownPanels.Remove(removedKey[i]);
                    }
                }
            }
            else
            {
                shownPanels.Values.ForEach(basePanel =>
                {
                    basePanel.HidePanelDirectly();
                });
                shownPanels.Clear();
            }
            // The current panel is cleared in both modes, even when it was a Fixed panel left
            // shown.
            CurFirstShownPanel = null;
        }

        public Transform GetUIRoot()
        {
            return UIRoot;
        }

        /// <summary>
        /// Maps a click on a panel's background back to the panel. The background object must be
        /// named exactly after the panel's EPanelID, because Enum.Parse throws ArgumentException
        /// for any other name.
        /// </summary>
        protected void PanelMaskBgClickEvent(GameObject go)
        {
            EPanelID type = (EPanelID)System.Enum.Parse(typeof(EPanelID), go.name);
            UIBasePanel panel = GetPanel(type);
            if (panel)
            {
                panel.BgClickEvent();
            }
        }

        /// <summary>
        /// Same name-to-ID rule as the click handler; the drag delta is passed to the panel
        /// unchanged.
        /// </summary>
        protected void PanelMaskBgDragEvent(GameObject go, Vector2 delta)
        {
            EPanelID type = (EPanelID)System.Enum.Parse(typeof(EPanelID), go.name);
            UIBasePanel panel = GetPanel(type);
            if (panel)
            {
                panel.BgDragEvent(delta);
            }
        }


        /// <summary>
        /// Closes only shown panels, through HidePanel. Unlike BackNavigation, it never reshows
        /// lastPanel.
        /// </summary>
        public bool ClosePanel(EPanelID ePanelId)
        {
            if (!shownPanels.ContainsKey(ePanelId))
            {
                return false;
            }

            return ClosePanel(shownPanels[ePanelId]);
        }

        public bool ClosePanel(UIBasePanel panel)
        {
            bool isSuccess = HidePanel(panel.ID);
            return isSuccess; 
        }

        /// <summary>
        /// 得到界面类型对应的根节点
        /// </summary>
        /// <param name="type"></param>
        public Transform GetTargetRoot(UIPanelType type)
        {
            // Types not listed here are parented directly under UIRoot.
            switch (type)
            {
                case UIPanelType.MainCity:
                    return UIMainCityPanelRoot;
                case UIPanelType.Fixed:
                    return UIFixedPanelRoot;
                case UIPanelType.First:
                    return UIFirstPanelRoot;
                case UIPanelType.TopBar:
                    return UITopBarPanelRoot;
                case UIPanelType.Secondary:
                    return UISecondaryPanelRoot;
                case UIPanelType.Guide:
                    return UIGuidePanelRoot;
                case UIPanelType.Waiting:
                    return UILoadingPanelRoot;
                case UIPanelType.Dialog:
                    return UIDialogPanelRoot;
                default:
                    return UIRoot;
            }
        }

        /// <summary>
        /// Adjusts the depth of the base view.
        /// </summary>
        /// <param name="basePanel">Base view.</param>
        private void AdjustBasePanelDepth(UIBasePanel basePanel)
        {
            UIPanelType panelType = basePanel.m_PanelProperty.panelType;

            // Unlisted panel types keep this depth of 1 and log a warning.
            int targetPanelDepth = 1;

            switch (panelType)
            {
                case UIPanelType.MainCity:
                    // Example: if the deepest panel under the First root is at 105, the new depth
                    // is 106. If it is at 40, the result 41 is raised to the floor of 100.
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIMainCityPanelRoot) + 1, mainCityViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Fixed:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIFixedPanelRoot) + 1, fixedViewDepth, int.MaxValue);
                    break;
                case UIPanelType.First:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIFirstPanelRoot) + 1, firstViewDepth, int.MaxValue);
                    break;
                case UIPanelType.TopBar:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UITopBarPanelRoot) + 1, topBarViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Secondary:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UISecondaryPanelRoot) + 1, secondaryViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Guide:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIGuidePanelRoot) + 1, guideViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Waiting:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UILoadingPanelRoot) + 1, loadingViewPath, int.MaxValue);
                    break;
                case UIPanelType.Dialog:
                    targetPanelDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIDialogPanelRoot) + 1, dialogViewPath, int.MaxValue);
                    break;
                default:
                    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "AdjustBaseViewDepth viewType {0} not consider by default", panelType);
                    break;
            }

            // Depths are rewritten only when they change. SetTargetMinPanel rebases the panel's
            // hierarchy at the new minimum and returns the resulting maximum.
            if (basePanel.MinDepth != targetPanelDepth)
            {
                basePanel.MaxDepth = UIUtility.SetTargetMinPanel(basePanel.gameObject, targetPanelDepth);
                basePanel.MinDepth = targetPanelDepth;
            }
        }

        /// <summary>
        /// 为界面添加 碰撞器 背景
        /// </summary>
        /// <param name="basePanel"></param>
        private void AddColliderBgForPanel(UIBasePanel basePanel)
        {
            // Each background mode decides whether a collider background is added, whether it is
            // transparent (true or false argument) and whether clicks and drags reach the panel's
            // handlers.
            UIPanelBgMode bgMode = basePanel.m_PanelProperty.bgMode;
            switch (bgMode)
            {
                case UIPanelBgMode.NotTransparent_NotBg:
                    {
                        // This mode wants no background, so one left from an earlier show is
                        // removed.
                        if (basePanel.HasMask)
                        {
                            UIUtility.RemoveColloderBgInTarget(basePanel);
                        }
                        return;
                    }

                case UIPanelBgMode.TransparentBg_Event:
                    {
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, true, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                    }
                case UIPanelBgMode.TransparentBg_NotEvent:
                    {
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, true, null, null);
                        break;
                    }

                case UIPanelBgMode.NotTransparentBg_Event:
                    {
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, false, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                    }

                case UIPanelBgMode.NotTransparentBg_NotEvent:
                    {
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, false);
                        break;
                    }

                case UIPanelBgMode.IndistinctBg_NotEvent:
                    {
                        UIUtility.AddIndistinctBgToTarget(basePanel, indistinctTexture, null, null);
                        break;
                    }

                case UIPanelBgMode.IndistinctBg_Event:
                    {
                        UIUtility.AddIndistinctBgToTarget(basePanel, indistinctTexture, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                    }
            }
        }

        /// <summary>
        /// Creates only the roots that are missing, each as a child of UIRoot on UIRoot's layer, so
        /// calling it again is harmless. A root whose object was destroyed compares equal to null
        /// and is rebuilt.
        /// </summary>
        private void checkViewRootExited()
        {
            if (UIRoot == null)
            {
                UIRoot = transform;
            }

            if (UIMainCityPanelRoot == null)
            {
                UIMainCityPanelRoot = new GameObject("UIMainCityPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIMainCityPanelRoot);
                UIUtility.ChangeChildLayer(UIMainCityPanelRoot, UIRoot.gameObject.layer);
            }

            if (UIFixedPanelRoot == null)
            {
                UIFixedPanelRoot = new GameObject("UIFixedPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIFixedPanelRoot);
                UIUtility.ChangeChildLayer(UIFixedPanelRoot, UIRoot.gameObject.layer);
            }

            if (UIFirstPanelRoot == null)
            {
                UIFirstPanelRoot = new GameObject("UIFirstPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIFirstPanelRoot);
                UIUtility.ChangeChildLayer(UIFirstPanelRoot, UIRoot.gameObject.layer);
            }

            if (UITopBarPanelRoot == null)
            {
                UITopBarPanelRoot = new GameObject("UITopBarPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UITopBarPanelRoot);
                UIUtility.ChangeChildLayer(UITopBarPanelRoot, UIRoot.gameObject.layer);
            }

            if (UISecondaryPanelRoot == null)
            {
                UISecondaryPanelRoot = new GameObject("UISecondaryPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UISecondaryPanelRoot);
                UIUtility.ChangeChildLayer(UISecondaryPanelRoot, UIRoot.gameObject.layer);
            }

            if (UIGuidePanelRoot == null)
            {
                UIGuidePanelRoot = new GameObject("UIGuidePanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIGuidePanelRoot);
                UIUtility.ChangeChildLayer(UIGuidePanelRoot, UIRoot.gameObject.layer);
            }

            if (UILoadingPanelRoot == null)
            {
                UILoadingPanelRoot = new GameObject("UILoadingPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UILoadingPanelRoot);
                UIUtility.ChangeChildLayer(UILoadingPanelRoot, UIRoot.gameObject.layer);
            }

            if (UIDialogPanelRoot == null)
            {
                UIDialogPanelRoot = new GameObject("UIDialogPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIDialogPanelRoot);
                UIUtility.ChangeChildLayer(UIDialogPanelRoot, UIRoot.gameObject.layer);
            }

        }
    }
}
