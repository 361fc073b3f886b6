/*
 * Shows one of the course pages, numbered 1 to 11, and lets the player page through them with left
 * and right buttons. InitData sets the starting page from the panel data. OnShowPanel hides the
 * paging buttons during battle and loads that page. Each click moves the index by one and reloads
 * it. Each page is a prefab whose path ends in the index, and it replaces whatever sits under the
 * Panel child.
 */
using UIFramework;
using UnityEngine;

public class UIBattleCoursePanel: UIBasePanel
{
    /// <summary>
    /// Inclusive bounds for curIndex; OnBtnClick keeps the index inside them.
    /// </summary>
    private const int MIN = 1;
    private const int MAX = 11;
    private GameObject btns ;
    private Transform panel;
    private UIButton leftBtn;
    private UIButton rightBtn;
    private int curIndex;
    
    public UIBattleCoursePanel()
    {
        
    }
    
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        panel = transform.Find("Panel");
        btns = GameObjectUtil.FindChildGO(transform, "Btn");
        leftBtn = transform.Find("Btn/LiftBtn").GetComponent<UIButton>();
        rightBtn = transform.Find("Btn/RightBtn").GetComponent<UIButton>();
        MyEventListener.Get(leftBtn.gameObject).onClick = go => OnBtnClick(-1);
        MyEventListener.Get(rightBtn.gameObject).onClick = go => OnBtnClick(1);
        curIndex = MIN;

        MyEventListener.Get(transform.Find("BattleCourse_CloseBtn").gameObject).onClick = go => Destroy();
    }

    public override void InitData(PanelData panelData)
    {
        // Overwrites the MIN set during binding. panelData.data must hold a boxed int, or the cast
        // throws.
        curIndex = (int)panelData.data;
    }

    protected override void OnShowPanel()
    {
        base.OnShowPanel();
        btns.SetActive(!UIMainCityUtil.instance.IsInBattle);
        UpdateCourse();
    }

    private void OnBtnClick(int num)
    {
        curIndex += num;
        // Out-of-range steps are undone. At 11 a right click gives 12, which goes back to 11, so
        // nothing reloads.
        if (curIndex < MIN ||curIndex>MAX)
        {
            curIndex -= num;
            return;
        }
        UpdateCourse();
    }
    
    private void UpdateCourse()
    {
        UpdateBtnState();
        var course = AssetMgr.LoadUIPrefab("UI_Battle/Course/PART_Course_" + curIndex);
        // If the load fails, the current page stays in place rather than the panel going blank.
        if (course)
        {
            GameObjectUtil.DestroyChildren(panel, false);
            GameObjectUtil.AddChild(panel.gameObject, course);
        }       
    }

    private void UpdateBtnState()
    {
        if (curIndex <= MIN)
        {
            leftBtn.gameObject.SetActive(false);
        }
        else if (curIndex >= MAX)
        {
            rightBtn.gameObject.SetActive(false);
        }
        else
        {
            leftBtn.gameObject.SetActive(true);
            rightBtn.gameObject.SetActive(true);
        }
    }
}
