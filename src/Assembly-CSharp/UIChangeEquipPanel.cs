/*
 * Runs the equipment change panel for one card and one equipment slot. InitData reads the card and
 * slot from a ChangeEquipMessage and calls RefreshData. RefreshData shows icons of the equipment
 * configs the card can use in that slot and lists the bag equipment allowed for the card, with the
 * item worn in that slot first. Setting OnSelect updates the current equipment view and enables
 * the mount button only for a choice other than the worn item.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIChangeEquipPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnMount;
    public UIEventListener.VoidDelegate OnUnload;
    [HideInInspector]
    public UINowEquipView nowEquipView;
    [HideInInspector]
    public UIEquipListView equipListView;
    private UIGrid CanEquipGrid;
    internal CardVo card;
    internal EEquipSlot Slot;
    private Equipment onSelect;
    private UnityEngine.GameObject UnloadBtn;
    private UnityEngine.GameObject EquipMountBtn;
    internal Equipment NowEquipment;
    private List<EquipCfg> CanEquipItemBySlot;
    private List<UITexture> CanEquipItem = new List<UITexture>();

    protected override void AddDelegate()
    {
        MyEventListener.Get(base.transform.Find("CloseBtn").gameObject).onClick = this.OnClose;
        MyEventListener.Get(this.EquipMountBtn).onClick = this.OnMount;
        MyEventListener.Get(this.UnloadBtn).onClick = this.OnUnload;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // This direct cast throws InvalidCastException when the data is not a ChangeEquipMessage.
        ChangeEquipMessage message = (ChangeEquipMessage) panelData.data;
        this.card = message.Card;
        this.Slot = message.equipSlot;
        // RefreshData uses the views and icon list bound in OnBindPanelElements, so binding must
        // happen before InitData.
        this.RefreshData();
    }

    protected override void InitPanelProperty()
    {
        base.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        base.m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        this.nowEquipView = new UINowEquipView(base.transform.Find("NowEquip").gameObject);
        this.equipListView = new UIEquipListView(base.transform.Find("CanEquipPanel").gameObject, this);
        Transform parent = base.transform.Find("CanEqu/Panel/Grid");
        this.CanEquipGrid = parent.GetComponent<UIGrid>();
        int childCount = parent.childCount;
        int i = 0;
        while (i < childCount)
        {
            // Copying the counter gives each click handler its own index. Capturing i would make
            // every handler see its final value.
            int index = i;
            UnityEngine.GameObject go = GameObjectUtil.FindChildGO(parent, "Texture" + i);
            this.CanEquipItem.Add(go.GetComponent<UITexture>());
            MyEventListener.Get(go).onClick = delegate (UnityEngine.GameObject g) {
                if (this.CanEquipItemBySlot[index] != null)
                {
                    // Opens the equipment making panel for the config shown at that position.
                    MessageCenter.PostMessage(EMessage.Open_View, new object[] { EPanelID.MadeEquipment, new UIFramework.PanelData(this.CanEquipItemBySlot[index]) });
                }
            };
            i++;
        }
        this.UnloadBtn = GameObjectUtil.FindChildGO(base.transform, "UnloadBtn");
        this.EquipMountBtn = GameObjectUtil.FindChildGO(base.transform, "Guide_Card_EquipMountBtn");
    }

    protected override void OnHidePanel()
    {
        if (this.CanEquipItem != null)
        {
            // Textures are released before Resources.UnloadUnusedAssets so that the icons are no
            // longer referenced and can be unloaded.
            this.CanEquipItem.ForEach(delegate (UITexture texutre) {
                texutre.mainTexture = null;
            });
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    public void RefreshData()
    {
        List<Equipment> byTypeList = PureSingleton<UIEquipDataMgr>.instance.GetByTypeList(this.Slot);
        // With no occupation list, a dialog is shown and the worn item and selection are cleared.
        // The icons and list stay as they were.
        if (this.card.cfg.occupation == null)
        {
            UIDialog.Show("ui_card_ChangeEquip_NotEquip");
            this.NowEquipment = null;
            this.OnSelect = null;
        }
        else
        {
            this.CanEquipItemBySlot = this.card.cfg.CanEquip.FindAll(a => a.slot == this.Slot);
            int count = this.CanEquipItem.Count;
            int slotEquipCount = this.CanEquipItemBySlot.Count;
            // Icon slots beyond the matching configs are hidden, and configs beyond the number of
            // icon slots are not shown.
            for (int i = 0; i < count; i++)
            {
                if (i >= slotEquipCount)
                {
                    this.CanEquipItem[i].gameObject.SetActive(false);
                }
                else
                {
                    this.CanEquipItem[i].gameObject.SetActive(true);
                    this.CanEquipItem[i].mainTexture = AssetMgr.LoadIcon(CanEquipItemBySlot[i].icon);
                }
            }
            this.CanEquipGrid.repositionNow = true;
            // Keeps bag equipment whose isEquip is false and whose equipId is in the card's
            // occupation list.
            byTypeList = byTypeList.FindAll(a => !a.isEquip && this.card.cfg.occupation.Contains(a.equipId));
            // TheEquipList may hold null entries, and this search skips them.
            EquipVo vo = this.card.TheEquipList.Find(a => (a != null) && (a.equip.slot == this.Slot));
            this.NowEquipment = (vo != null) ? vo.equip : null;
            if (this.NowEquipment != null)
            {
                // The worn item goes first in the list, and the unload button is enabled only when
                // something is worn.
                byTypeList.Insert(0, this.NowEquipment);
                ColorUtil.Colour(this.UnloadBtn);
            }
            else
            {
                ColorUtil.Gray(this.UnloadBtn, true);
            }
            // UpdateList also sets OnSelect back to the worn item.
            this.equipListView.UpdateList(byTypeList);
        }
    }

    public Equipment OnSelect
    {
        get
        {
            return this.onSelect;
        }
        set
        {
            this.onSelect = value;
            this.nowEquipView.UpdateData(value);
            // Mount stays grayed when nothing is chosen or when the choice is already worn.
            if ((value == null) || (value == this.NowEquipment))
            {
                ColorUtil.Gray(this.EquipMountBtn, true);
            }
            else
            {
                ColorUtil.Colour(this.EquipMountBtn);
            }
        }
    }
}
