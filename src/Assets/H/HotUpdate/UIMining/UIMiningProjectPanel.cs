/*
 * Panel that lists the player's mining sweep slots along with power and bomb counters.
 * OnBindPanelElements creates the new-project view, the ore view and one UIMiningProjectItem per
 * child of "Probject". AddDelegate wires the close and add buttons to delegates that outside code
 * assigns. Each show calls RefreshData, which updates the counters, the ore view and every project
 * slot. Items reach back into the panel through SendingItem and NewProject. Hiding disposes the
 * two sub-views and unloads unused assets.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIMiningProjectPanel : UIBasePanel
{
    private GameObject AddBtn;
    /// <summary>
    /// Set by a project item when it asks the server for its sweep reward.
    /// </summary>
    internal UIMiningProjectItem SendingItem;
    internal UIMiningNewProjectView NewProject;
    private UIMiningMyOreView myOrePanel;
    private UILabel powerNum;
    private UILabel bombNum;
    private List<UIMiningProjectItem> AllProject = new List<UIMiningProjectItem>();

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        NewProject = new UIMiningNewProjectView(GameObjectUtil.FindChildGO(transform, "NewProject"));
        myOrePanel = new UIMiningMyOreView(GameObjectUtil.FindChildGO(transform, "MyOrePanel"));
        Transform probject = transform.Find("Probject");
        for (int i = 0; i < probject.childCount; i++)
        {
            AllProject.Add(new UIMiningProjectItem(GameObjectUtil.FindChildGO(probject, "Project" + i), this,i));
        }
        this.powerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "PowerNadd/Label");
        this.bombNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "BombNadd/Label");
        AddBtn = GameObjectUtil.FindChildGO(transform, "PowerNadd/AddBtn");
    }
    /// <summary>
    /// These must be assigned before AddDelegate runs, because the listeners copy the delegate
    /// values at that moment and later reassignment does not reach them.
    /// </summary>
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnPowerAdd;
    public UIEventListener.VoidDelegate OnBombAdd;
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(AddBtn).onClick = OnPowerAdd;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BombNadd/AddBtn")).onClick = OnBombAdd;
    }
    protected override void OnShowPanel()
    {
        RefreshData();
    }
    public void RefreshData()
    {
        RefreshPower();
        RefreshBomb();
        myOrePanel.RefreshData();
        for (int i = 0; i < AllProject.Count; i++)
        {
            // Slots are matched to sweeps by 1-based index, so slot 0 looks for the sweep with
            // index 1. A slot with no matching sweep gets the id-only refresh with that same
            // number.
            var sweep = PureSingleton<UIMiningDataMgr>.instance.sweeps.Find(a => a.index == i + 1);
            if (sweep == null)
            {
                AllProject[i].UpdateData(i + 1);
            }
            else
            {
                AllProject[i].UpdateData(sweep);
            }
        }
    }
    private void SetAddBtn()
    {
        // The power add button stays visible only while the purchases made so far are below the
        // maximum. For example, with a maximum of 5, it hides after the fifth buy.
        AddBtn.SetActive(PlayerData.playerVo.buyPowerNum < WorldRule.max_add_power_num);
    }
    public void RefreshPower()
    {
        powerNum.text = UIMiningUtil.GetPowerNum();
        SetAddBtn();
    }
    public void RefreshBomb()
    {
        bombNum.text = UIMiningUtil.GetBoomNum(true);
    }
    protected override void OnHidePanel()
    {
        if (NewProject != null)
        {
            NewProject.Dispose();
        }
        if(myOrePanel != null)
        {
            myOrePanel.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
