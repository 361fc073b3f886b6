/*---------------------------------------------------------
*===========================================================
* 功能描述： UI_EquipMade界面 - 制造装备界面
*===========================================================
-----------------------------------------------------------*/
using System.Collections.Generic;
using UIFramework;
using Logic;
using UnityEngine;

/// <summary>
/// Equipment-making list screen under the Equip parent panel. Tab buttons Btn_0 to Btn_n-1 each
/// pick an equipment slot type, and the EquipCfgs of that type fill the list view. Each button's
/// "mark" child is shown when at least one equipment of that type can be made from the bag
/// contents.
/// </summary>
public class UINewEquipBasePanel : UIBasePanel
{
    private UIGroup equipGroup;
    public UINewEquipListView equipListView;
    /// <summary>
    /// Index i matches button Btn_i and slot type (EUIEquipSlot)i.
    /// </summary>
    List<GameObject> markList = new List<GameObject>();
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
        parentId = EPanelID.Equip;
    }

    protected override void OnBindPanelElements()
    {
        equipListView = new UINewEquipListView(transform.Find("Base/BasePanel").gameObject);

        List<GameObject> tempList = new List<GameObject>();
        Transform tf = transform.Find("EquipClassif");
        for (int i = 0; i < tf.childCount; i++)
        {
            Transform temp = tf.Find("Btn_" + i);
            tempList.Add(temp.gameObject);
            markList.Add(temp.FindChildGO("mark"));
        }
        equipGroup = new UIGroup(tempList, OnChangeEquipGroup);
    }

    /// <summary>
    /// The tab index is cast straight to EUIEquipSlot, so the button order must follow the enum
    /// order.
    /// </summary>
    private void OnChangeEquipGroup(int index)
    {
        List<EquipCfg> equipList = EquipCfgHelper.instance.GetCfgByType((EUIEquipSlot)index);
        equipListView.UpdateList(equipList);
    }

    protected override void OnShowPanel()
    {
        // Each time the panel is shown it returns to the first tab.
        equipGroup.Change(0);
        CheckEquipMark();
    }
    /// <summary>
    /// 检验材料是否足够
    /// </summary>
    private void CheckEquipMark()
    {
        // For each type, walks its equipments and stops at the first one that can be made. Inside,
        // a short material breaks the loop, and isShow is set only when the last material (k ==
        // num-1) passes. For example, with two needed items both owned, k=1 sets isShow. An
        // equipment with no needed items never sets it, because the inner loop never runs.
        int len = markList.Count;
        for (int i = 0; i < len; i++)
        {
            List<EquipCfg> equipList = EquipCfgHelper.instance.GetCfgByType((EUIEquipSlot)i);
            bool isShow = false;
            int count = equipList.Count;
            for (int j = 0; j < count; j++)
            {
                MadeEquipCfg cfg = MadeEquipCfgHelper.instance.GetCfg(equipList[j].id);
                int num = cfg.NeedItems.Count;
                for (int k = 0; k < num; k++)
                {
                    ItemData data = cfg.NeedItems[k];
                    if (UIBagDataMgr.instance.GetItemNum(data.item) < data.num)
                    {
                        break;
                    }

                    if (k == num - 1)
                        isShow = true;
                }

                if (isShow)
                    break;
            }
            markList[i].SetActive(isShow);
        }
    }
    /// <summary>
    /// 刷新界面数据
    /// </summary>
    public void RefreshData()
    {
        // Recounts every list cell and then re-evaluates the tab marks against the current bag.
        equipListView.RefreshData();
        CheckEquipMark();
    }
    protected override void OnHidePanel()
    {
        // Disposes the list view first, then the base panel, then unloads assets that are no
        // longer referenced.
        equipListView?.Dispose();

        base.OnHidePanel();

        Resources.UnloadUnusedAssets();
    }
}
