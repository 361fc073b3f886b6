/*
 * Base MonoBehaviour for a panel. Awake runs the three init hooks in order. Hide and Destroy route
 * through UIManager by ID, while SetShowPanel, SetHidePanel and OnDestroyPanelObject do the work
 * by calling the subclass hooks and the observer delegates that a logic class assigns. IsShown
 * gates both OnUpdate and the observers, so AddObserver and RemoveObserver fire once per change
 * between hidden and shown, not once per call.
 */
using UnityEngine;

namespace UIFramework
{
    /// <summary>
    /// 界面基类：界面自身的显示、隐藏与销毁；逻辑类通过 Add/Remove/DestroyObserver 挂上消息
    /// </summary>
    public abstract class UIBasePanel : MonoBehaviour
    {
        public UIPanelProperty m_PanelProperty = new UIPanelProperty();

        public EPanelID ID { get; set; }

        public PanelData panelData { get; set; }

        public bool IsShown { get; private set; }

        public int MinDepth { get; set; }

        public int MaxDepth { get; set; }

        /// <summary>
        /// 返回时回到的界面
        /// </summary>
        public UIBasePanel lastPanel { get; set; }

        /// <summary>
        /// 所属的功能界面（导航时当作该界面处理）
        /// </summary>
        public EPanelID parentId;

        /// <summary>
        /// Called only when the panel goes from hidden to shown.
        /// </summary>
        public Handler AddObserver;

        /// <summary>
        /// Called only when a shown panel is hidden.
        /// </summary>
        public Handler RemoveObserver;

        /// <summary>
        /// Called in OnDestroyPanelObject after any hiding and before PanelWillDestroy.
        /// </summary>
        public Handler DestroyObserver;

        internal GameObject maskBg;

        /// <summary>
        /// Makes AddDelegate run only on the first show, so button handlers are not bound twice.
        /// </summary>
        private bool delegateAdded;

        /// <summary>
        /// Only First panels qualify, and CanSetCurrentPanel uses the same test.
        /// </summary>
        public bool CanSetNavigation
        {
            get { return m_PanelProperty.panelType == UIPanelType.First; }
        }

        public bool CanSetCurrentPanel
        {
            get { return m_PanelProperty.panelType == UIPanelType.First; }
        }

        public bool HasMask
        {
            get { return maskBg != null; }
        }

        private void Awake()
        {
            // InitPanelProperty runs first, so m_PanelProperty is already set when elements are
            // bound and the panel is initialised.
            InitPanelProperty();
            OnBindPanelElements();
            InitUIPanel();
        }

        private void Update()
        {
            if (IsShown)
                OnUpdate();
        }

        #region virtual method

        protected virtual void InitPanelProperty() { }

        protected virtual void OnBindPanelElements() { }

        protected virtual void InitUIPanel() { }

        /// <summary>
        /// 绑定按钮事件；逻辑类在 InitPanel 中赋值的委托此时已就绪
        /// </summary>
        protected virtual void AddDelegate() { }

        public virtual void InitData(PanelData panelData) { }

        protected virtual void OnShowPanel() { }

        protected virtual void OnHidePanel() { }

        protected virtual void OnUpdate() { }

        protected virtual void PanelWillDestroy() { }

        public virtual void BgClickEvent()
        {
            // By default, a background click closes the panel through UIManager.
            Hide();
        }

        public virtual void BgDragEvent(Vector2 delta) { }

        #endregion

        public void Hide()
        {
            UIManager.Instance.ClosePanel(ID);
        }

        public void Destroy()
        {
            UIManager.Instance.DestroyPanel(ID);
        }

        public void Active()
        {
            // Turning enabled on or off resumes or stops Update, and with it OnUpdate, without
            // changing IsShown.
            enabled = true;
        }

        public void Deactive()
        {
            enabled = false;
        }

        public void SetShowPanel()
        {
            NGUITools.SetActive(gameObject, true);
            if (!delegateAdded)
            {
                delegateAdded = true;
                AddDelegate();
            }
            // InitData and OnShowPanel run on every call, even if the panel is already shown, but
            // AddObserver runs only on the change from hidden.
            bool wasShown = IsShown;
            IsShown = true;
            InitData(panelData);
            if (!wasShown && AddObserver != null)
                AddObserver();
            OnShowPanel();
            // Showing any panel other than a Waiting one dismisses the waiting indicator.
            if (m_PanelProperty.panelType != UIPanelType.Waiting)
                UIPanelWaiting.Hide();
        }

        public void SetHidePanel()
        {
            if (IsShown)
            {
                IsShown = false;
                if (RemoveObserver != null)
                    RemoveObserver();
                OnHidePanel();
            }
            // The object is deactivated even if the panel was not shown.
            NGUITools.SetActive(gameObject, false);
        }

        public void HidePanelDirectly()
        {
            Deactive();
            SetHidePanel();
        }

        public void OnDestroyPanelObject()
        {
            // Hiding first makes RemoveObserver run before DestroyObserver; the object itself is
            // destroyed at the end of the frame.
            if (IsShown)
                HidePanelDirectly();
            if (DestroyObserver != null)
                DestroyObserver();
            PanelWillDestroy();
            Object.Destroy(gameObject);
        }
    }
}
