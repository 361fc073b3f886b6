/*
 * Lists the LanguageTypeCfg entries as selectable rows and records the chosen one in OnSelect for
 * UISelectLanguageLogic to read. Rows are created from a prefab under the grid and reused across
 * shows. Each show fills them again from config and selects the first row.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UISelectLanguagePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnConfirm;
    private List<UISelectLanguageItem> languageList = new List<UISelectLanguageItem>();
    private UISelectLanguageItem onSelect;
    internal UISelectLanguageItem OnSelect
    {
        get { return onSelect; }
        set
        {
            // Assigning the row that is already current skips the deselect step, so a row
            // re-selecting itself stays on.
            if (onSelect != null && onSelect != value)
                onSelect.IsSelect = false;
            onSelect = value;
        }
    }

    private UIGrid grid;
    private GameObject PART_Language;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Panel/Grid");
    }

    protected override void OnShowPanel()
    {
        List<LanguageTypeCfg> cfgList = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetAllCfg();
        int count = cfgList.Count;
        // Creation starts at the current row count. For example, 2 existing rows and 4 configs
        // create 2 new rows.
        for (int i = languageList.Count; i < count; i++)
        {
            CreateLanguageItem();
        }
        for (int i = 0; i < count; i++)
        {
            languageList[i].UpdateItem(cfgList[i]);
        }
        grid.repositionNow = true;
        // The first row is selected on every show, which needs at least one language config; an
        // empty list makes this index throw.
        languageList[0].IsSelect = true;
    }

    private void CreateLanguageItem()
    {
        // The prefab is loaded on first need and then reused for every later row.
        if (PART_Language == null)
            PART_Language = AssetMgr.LoadUIPrefab("UI_Login/PART_Language");
        GameObject go = GameObjectUtil.AddChild(grid.gameObject, PART_Language);
        languageList.Add(new UISelectLanguageItem(go, this));
    }

    protected override void AddDelegate()
    {
        // OnConfirm's current value is copied to the button here, so it must already be assigned
        // when AddDelegate runs.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnConfirm;
    }
}
