/*
 * Shows one equipment in the base panel's grid: icon, level, up to five stars, and which card
 * wears it. Selecting an item shows a marker and has the parent UIEquipBasePanel update its
 * attribute view for that equipment. A click first clears selection across the panel's list, so
 * one item ends up selected. UpdateItem marks an item selected when its uid matches the panel's
 * Onselect.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 基础装备item
/// </summary>
public class UIBaseEquipItem : GridPartItem, IDispose
{
    private GameObject Unequ;
    private GameObject WhoEqu;
    private UITexture WhoIcon;
    private UITexture EquipIcon;
    private UILabel EquipLv;

    private UIGrid StarGrid;
    private List<GameObject> Stars;

    private GameObject Selected;

    internal Equipment equip;

    private bool isSelected;

    /// <summary>
    /// Setting true also refreshes the parent panel's attribute view. The parent must be a
    /// UIEquipBasePanel, or the cast yields null.
    /// </summary>
    public bool IsSelected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            Selected.SetActive(value);
            if (value)
            {
                var panel = parentPanel as UIEquipBasePanel;
                panel.UpdateAttributeView(equip);
            }
        }
    }

    public UIBaseEquipItem() { }

    public UIBaseEquipItem(GameObject go,UIEquipBasePanel parent)
    {
        OnBindItemElements(go, parent);
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        widget = go.FindChildComponent<UIWidget>("dididid");
        Unequ = go.FindChild("Unequ");
        WhoEqu = go.FindChild("WhoEqu");
        WhoIcon = go.transform.Find("WhoEqu/WhoIcon").GetComponent<UITexture>();
        EquipIcon = go.transform.Find("Equip/EquipIcon").GetComponent<UITexture>();
        EquipLv = go.transform.Find("Equip/EquipLv").GetComponent<UILabel>();

        StarGrid = go.transform.Find("Equip/EquipStar").GetComponent<UIGrid>();
        Stars = new List<GameObject>();
        // Binds exactly five star objects, Star0 to Star4, so at most five stars can show.
        for (int i = 0; i < 5; i++)
        {
            Stars.Add(go.transform.Find("Equip/EquipStar/Star" + i).gameObject);
        }

        Selected = go.FindChild("Selected");

        MyEventListener.Get(go).onClick = delegate(GameObject g)
        {
            UIEquipBasePanel panel = parent as UIEquipBasePanel;
            // Clears every item first, so selecting this one leaves it as the only selected item.
            panel.equipListView.SetAllNotSelect();
            SetSelected(true);
        };
    }

    public override void UpdateItem(object itemData)
    {
        Equipment eqe = itemData as Equipment;
        UIEquipBasePanel panel = parentPanel as UIEquipBasePanel;
        // The item is shown selected when the panel's current selection has the same uid, so
        // selection survives grid refreshes.
        UpdateData(eqe, panel.Onselect != null && eqe.uid.CompareTo(panel.Onselect.uid) == 0);
    }

    public void UpdateData(Equipment equip, bool isSelected = false)
    {
        this.equip = equip;

        // cardId 0 means no card wears it, so the unequipped marker shows in place of the wearer's
        // marker.
        Unequ.SetActive(equip.cardId == 0);
        WhoEqu.SetActive(equip.cardId != 0);
        
        // The wearer's icon is loaded only for equipped items, and the card must exist in
        // UICardDataMgr.
        if (equip.isEquip)
        {
            CardVo cardVo = PureSingleton<UICardDataMgr>.instance.GetCard(equip.cardId);
            WhoIcon.mainTexture = AssetMgr.LoadIcon(cardVo.cfg.icon);
        }

        EquipIcon.mainTexture = AssetMgr.LoadIcon(equip.EquipCfg.icon);
        EquipLv.text = "Lv" + equip.lv;

        for (int i = 0; i < Stars.Count; i++)
        {
            // Stars below the count are shown, for example star 3 activates Star0 to Star2 and
            // hides Star3 and Star4.
            Stars[i].SetActive(equip.star > i);
        }
        // Asks the grid to lay out again, because hidden stars change the layout.
        StarGrid.repositionNow = true;

        SetSelected(isSelected);
    }

    public void SetSelected(bool isSelected)
    {
        // Assigns only on a change, so refreshing an already selected item does not refresh the
        // panel's attribute view again.
        if (IsSelected != isSelected)
            IsSelected = isSelected;
    }

    public void Dispose()
    {
        if (WhoIcon)
        {
            WhoIcon.mainTexture = null;
        }

        if (EquipIcon)
        {
            EquipIcon.mainTexture = null;
        }
    }
}
