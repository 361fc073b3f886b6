/*
 * Main equipment list panel shared by the upgrade and decompose flows. Category buttons pick an
 * equipment slot type, the matching equipment from UIEquipDataMgr fills the list view, and the
 * first entry fills the attribute view and becomes Onselect. InitData reads the flow type from the
 * panel data and shows either the forging or the decompose button. RefreshData then updates the
 * bag count and selects category 0. OnDeCompound plays a breakdown effect on the matching list
 * item and refreshes after a timer. The click delegates are copied onto the buttons in
 * AddDelegate, so owners assign them first.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIEquipBasePanel : UIBasePanel
{
	/// <summary>
	/// 说明按钮的监听
	/// </summary>
	public UIEventListener.BoolDelegate WhyBtnClick;
	public UIEventListener.VoidDelegate OnDecompose;
	public UIEventListener.VoidDelegate OnForging;

	UILabel Number;
	internal GameObject explain;
	UIGroup equipGroup;
	GameObject ForgingBtn;
	GameObject DecomposeBtn;
	public UIBaseEquipListView equipListView;
	public UIEquipAttributeView equipAttributeView;
	public Equipment Onselect;
	GameObject FX_fengjie;

    EUIEquipPanelType CurPanelType;

	protected override void OnBindPanelElements()
	{
		equipAttributeView = new UIEquipAttributeView(transform.Find("SelectedEquipInfor").gameObject);
		equipListView = new UIBaseEquipListView(transform.Find("Base/BasePanel").gameObject, this);
		Number = transform.Find("BagMaxNum/Number").GetComponent<UILabel>();
		explain = transform.Find("BagMaxNum/explain").gameObject;
		List<GameObject> Btns = new List<GameObject>();
		var EquipClassif = transform.Find("EquipClassif");
		for (int i = 0; i < EquipClassif.childCount; i++)
		{
			Btns.Add(EquipClassif.Find("Btn_" + i).gameObject);
		}
		// The handler ignores its index argument and reads equipGroup.value instead, cast directly
		// to EEquipSlot, so the button order must match the enum.
		equipGroup = new UIGroup(Btns,OnChangeEquipGroup,null);
		ForgingBtn = transform.Find("FunctionButton/Guide_Equip_ForgingBtn").gameObject;
		DecomposeBtn = transform.Find("FunctionButton/DecomposeBtn").gameObject;
	}

	private void OnChangeEquipGroup(int index)
	{
		var equipList = PureSingleton<UIEquipDataMgr>.instance.GetByTypeList((EEquipSlot)equipGroup.value);
		if(CurPanelType == EUIEquipPanelType.Decompose)
		{
			// In the decompose flow, equipped pieces are removed from the returned list so they
			// cannot be chosen for breakdown.
			equipList.RemoveAll(a=>a.isEquip);
		}
		// The first remaining piece becomes the selection; an empty category sets it to null.
		if (equipList.Count > 0)
		{

			UpdateAttributeView(equipList[0]);
		}
		else
		{
			UpdateAttributeView(null);			
		}
        equipListView.UpdateList(equipList);
	}
	protected override void AddDelegate()
	{
		MyEventListener.Get(transform.Find("BagMaxNum/WhyBtn").gameObject).onPress = WhyBtnClick;
		MyEventListener.Get(DecomposeBtn).onClick = OnDecompose;
		MyEventListener.Get(ForgingBtn).onClick = OnForging;
	}

	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.First;
        parentId = EPanelID.Equip;
	}

	public void RefreshData()
	{
		Number.text = Language.text("ui_equip_BagNum", PureSingleton<UIEquipDataMgr>.instance.equipAllList.Count, PureSingleton<UIEquipDataMgr>.instance.MaxCount);
		equipGroup.Change(0);
	}

	public override void InitData(PanelData panelData)
	{
		// panelData.data must be an EUIEquipPanelType; any value other than Decompose takes the
		// upgrade branch.
		CurPanelType = (EUIEquipPanelType)panelData.data;
		switch(CurPanelType)
		{
			case EUIEquipPanelType.Upgrade:
			default:
				ForgingBtn.SetActive(true);
				DecomposeBtn.SetActive(false);
				// Forging is grayed out, not hidden, when the bag holds no equipment.
				if (PureSingleton<UIEquipDataMgr>.instance.equipAllList.Count > 0)
				{
					ColorUtil.Colour(ForgingBtn);
				}
				else
				{
					ColorUtil.Gray(ForgingBtn);
				}
				break;
			case EUIEquipPanelType.Decompose:
				ForgingBtn.SetActive(false);
				DecomposeBtn.SetActive(true);
				UpdateDecomposeBtn();
                break;
		}
		// This runs after CurPanelType is set, because the category handler filters on it.
		RefreshData();
	}

	private void UpdateDecomposeBtn()
	{
		if (PureSingleton<UIEquipDataMgr>.instance.NotEquipList.Count > 0)
		{
			ColorUtil.Colour(DecomposeBtn);
		}
		else
		{
			ColorUtil.Gray(DecomposeBtn);
		}
	}
	/// <summary>
	/// 更新属性面板
	/// </summary>
	/// <param name="equip"></param>
	public void UpdateAttributeView(Equipment equip)
	{
		Onselect = equip;
		equipAttributeView.UpdateData(equip);
	}
    
    /// <summary>
    /// 分解成功表现
    /// </summary>
    /// <param name="decomID"></param>
	public void OnDeCompound(string decomID)
	{
		// Finds the list item whose equipment uid matches the broken-down id.
		var decomitem = equipListView.equipGrid.itemList.Find((a) => {return a.equip.uid == decomID;});
		if(decomitem != null)
		{
			// The effect asset is loaded on first use and kept until the panel hides.
			if(FX_fengjie == null )FX_fengjie = AssetMgr.LoadFx("FX_fengjie");
			GameObjectUtil.AddChild(decomitem.go,FX_fengjie);
			// When the 600 timer fires, the success dialog shows and the list is rebuilt. If no
			// list item matched, the dialog shows at once without a refresh.
			TimerBaseManager<TimerManager>.instance.DoOnce(600,()=>{
				UIDialog.Show("ui_equip_DeCompoundSuccess");
				RefreshData();
			}, false);
		}else{
			UIDialog.Show("ui_equip_DeCompoundSuccess");
		}
		// The decompose button is recolored at once from the current count of unequipped pieces.
		UpdateDecomposeBtn();
	}

	protected override void OnHidePanel()
	{
		// The cached effect is dropped so that this panel no longer references it when
		// Resources.UnloadUnusedAssets runs.
		if (equipListView != null) equipListView.Dispose();
		FX_fengjie = null;
		base.OnHidePanel();
		Resources.UnloadUnusedAssets();
	}
}
