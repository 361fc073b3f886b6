/*
 * Runs the battle menu as a secondary panel with three tabs. When the panel is bound it creates
 * the map, attribute and course views from Tap1 to Tap3 and a button group over TapBtn/Btn1 to
 * Btn3. Each group change hides every view and then shows the one selected. Selection starts at
 * index 0, and every time the panel is shown the current index is applied again.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 战斗菜单
/// </summary>
public class UIBattleMenuPanel : UIBasePanel
{
    private UIGroup careerGroup;
    private UIBattleMenuMap mapView;
    private UIBattleMenuAttribute attributeView;
    private UIBattleMenuCourse courseView;

	protected override void InitPanelProperty ()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        // 继续游戏
        MyEventListener.Get(transform.Find("ReturnGameBtn").gameObject).onClick = delegate { Hide(); };

        mapView = new UIBattleMenuMap(transform.Find("Tap1"));
        attributeView = new UIBattleMenuAttribute(transform.Find("Tap2"));
        courseView = new UIBattleMenuCourse(transform.Find("Tap3"));

        List<GameObject> btnList = new List<GameObject>();
        // Three buttons, one per view; button i+1 selects index i.
        for (int i = 0; i < 3; i++)
        {
            btnList.Add(transform.Find("TapBtn/Btn" + (i + 1)).gameObject);
        }
        careerGroup = new UIGroup(btnList, OnCareerGroupChange, null);
        careerGroup.Change(0);
    }

    protected override void OnShowPanel()
    {
        // Applying the same index again reruns that view's Show, so the map tab refreshes its
        // minimap each time the menu opens.
        careerGroup.Change(careerGroup.value);
    }

    private void OnCareerGroupChange(int index)
    {
        // Hiding all three first leaves only one visible; an index outside 0 to 2 would leave all
        // of them hidden.
        mapView.Hide();
        attributeView.Hide();
        courseView.Hide();

        if (index == 0)
        {
            mapView.Show();
        }
        else if (index == 1)
        {
            attributeView.Show();
        }
        else if (index == 2)
        {
            courseView.Show();
        }
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
    }
}
