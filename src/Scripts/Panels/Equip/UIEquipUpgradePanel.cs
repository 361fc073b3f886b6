/*
 * Upgrade popup for one equipment piece that switches between three states. The first is a maxed
 * or unconfigured piece. The second is a star breakthrough. The third is level strengthening, with
 * a success percentage whose diamond cost follows the chosen value. InitData stores the equipment,
 * and Init picks the state and fills the required item slots, the gold cost and the info view. The
 * success, failure and evolve methods set isPlaing and play an effect. When a timer fires, they
 * show a dialog and call RefreshData, which reloads the equipment by uid and reruns Init.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备升级界面
/// </summary>
public class UIEquipUpgradePanel : UIBasePanel
{
	/// <summary>
	/// 监听强化，色子加
	/// </summary>
	public UIEventListener.BoolDelegate OnPlus;
	/// <summary>
	/// 监听强化，色子减
	/// </summary>
	public UIEventListener.BoolDelegate OnReduce;
	public UIEventListener.VoidDelegate OnMax;
	/// <summary>
	/// 装备强化
	/// </summary>
	public UIEventListener.VoidDelegate OnStrengthen;
	/// <summary>
	/// 装备进化
	/// </summary>
	public UIEventListener.VoidDelegate OnBreach;
	/// <summary>
	/// 关闭按钮的监听事件
	/// </summary>
	public UIEventListener.VoidDelegate OnClose;

	UILabel CostGoldNum;
	/// <summary>
	/// 装备讯息界面
	/// </summary>
	public UIEquipInfoView EquipInfoView;
	/// <summary>
	/// 装备强化界面
	/// </summary>
	public UIStrengthenView StrengthenView;
	public UIBreachView BreachView;
	List<UINeedItem> needItems = new List<UINeedItem>();
	public GameObject OnMaxGO;
	internal Equipment equip;	// 操作的装备
	internal bool isPlaing;		// 特效是否正在播放

	public static bool WantTips = true;

	internal EquipUpgradeCfg UpgradeCfg
	{
		// Both config properties forward to the current equipment, so they change whenever equip
		// is reloaded.
		get { return equip.UpgradeCfg; }
	}
	internal EquipUpstarCfg UpstarCfg
	{
		get
		{
			return equip.UpstarCfg;
		}
	}

	/// <summary>
	/// 当前筛子点数
	/// </summary>
	int percentage;
	public int Percentage
	{
		get { return percentage; }
		set
		{
			// Clamps the value to the range beginsuccessratio * 100 to 100: with beginsuccessratio
			// 0.3, setting 10 gives 30 and setting 120 gives 100.
			if (value < UpgradeCfg.beginsuccessratio * 100)
			{
				value = (int)(UpgradeCfg.beginsuccessratio * 100f);
			}
			if (value > 100)
			{
				value = 100;
			}
			percentage = value;
			// Every set, even an unchanged value, redraws the strengthen view. The field is
			// written first because GetNeedDiamond reads Percentage.
			StrengthenView.UpdateData(value, GetNeedDiamond());
		}
	}
	
	public int GetNeedDiamond()
	{
		// Rounds the configured cost up to a whole number, so 12.2 becomes 13.
		return Mathf.CeilToInt((float)UpgradeCfg.GetNeedDiamondNum(Percentage));
	}

	protected override void InitPanelProperty()
	{
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		EquipInfoView = new UIEquipInfoView(transform.Find("SelectedEquipInfo").gameObject);
		StrengthenView = new UIStrengthenView(transform.Find("Function/strengthen").gameObject, this);
		BreachView = new UIBreachView(transform.Find("Function/Breach").gameObject, this);
		OnMaxGO = transform.Find("Function/OnMax").gameObject;
		var t = transform.Find("NeededItems");
		for (int i = 0; i < t.childCount; i++)
		{
			needItems.Add(new UINeedItem(t.Find("Item" + i).gameObject));
		}
		CostGoldNum = transform.Find("CostGoldNum/Number").GetComponent<UILabel>();
	}

	protected override void AddDelegate()
	{
		// The child views bind their own buttons; only the close button is bound here.
		StrengthenView.AddDelegate();
		BreachView.AddDelegate();
		MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClose;
	}

	private void Init()
	{
		// Because && binds tighter than ||, the maxed state applies when both configs are missing,
		// or when lv has reached maxUpLvTimes and star equals maxStar.
		if (equip.UpgradeCfg == null && equip.UpstarCfg == null || equip.lv >= equip.EquipCfg.maxUpLvTimes && equip.star == equip.EquipCfg.maxStar)
		{
			// 如果配置表不存在
			StrengthenView.HideView();
			BreachView.HideView();
			OnMaxGO.SetActive(true);
			CostGoldNum.text = "0";
			for (int i = 0; i < needItems.Count; i++)
			{
				needItems[i].UpdateData(null);
			}
            EquipInfoView.UpdateData(equip,false);
		}
		else if (equip.star < equip.lv / 10)
		{
			// 进化
            if(equip.lv % 10 != 0)
            {
                // A breakthrough is expected only at exact multiples of ten; other levels are
                // logged as errors but still shown.
                OutLog.LogError("等级有误");
            }
			// This branch runs when star < lv / 10 with integer division: lv 20 at star 1 gives 1
			// < 2, so the piece evolves, while lv 25 at star 2 gives 2 < 2, which is false, so it
			// strengthens.
			StrengthenView.HideView();
			OnMaxGO.SetActive(false);
			// Required items fill the slots in order, and leftover slots are cleared with null.
			for (int i = 0; i < equip.UpstarCfg.NeedItems.Count; i++)
			{
				needItems[i].UpdateData(equip.UpstarCfg.NeedItems[i]);
			}
			for (int i = equip.UpstarCfg.NeedItems.Count; i < needItems.Count; i++)
			{
				needItems[i].UpdateData(null);
			}
			BreachView.UpdateData(equip);
            EquipInfoView.UpdateData(equip,false);
			CostGoldNum.text = equip.UpstarCfg.goldNum.ToString();
		}
		else
		{
			// 强化
			BreachView.HideView();
			OnMaxGO.SetActive(false);
			for (int i = 0; i < equip.UpgradeCfg.NeedItems.Count; i++)
			{
				needItems[i].UpdateData(equip.UpgradeCfg.NeedItems[i]);
			}
			for (int i = equip.UpgradeCfg.NeedItems.Count; i < needItems.Count; i++)
			{
				needItems[i].UpdateData(null);
			}
			// Starting at the minimum ratio goes through the setter, so the strengthen view is
			// redrawn too; a ratio of 0.5 gives 50.
			Percentage = (int)(equip.UpgradeCfg.beginsuccessratio * 100.0);
			// Only the strengthen state previews the next level in the info view.
			EquipInfoView.UpdateData(equip);
			CostGoldNum.text = equip.UpgradeCfg.goldNum.ToString();
		}
	}

	public override void InitData(PanelData panelData)
	{
		equip = (Equipment)panelData.data;
		Init();
	}

    public void RefreshData()
    {
        // Reloads the equipment by uid, so the panel shows the data manager's current entry after
        // an upgrade or evolve.
        equip = PureSingleton<UIEquipDataMgr>.instance.GetEquipment(equip.uid);
        Init();
    }

	/// <summary>
	/// 进化成功表现
	/// </summary>
	internal void CreateEvolveFX()
	{
		isPlaing = true;
		BreachView.CreateFX();
		// The dialog and refresh wait until the timer fires: evolve waits 700, and strengthening
		// results wait 2000.
		TimerBaseManager<TimerManager>.instance.DoOnce(700,()=>{
			isPlaing = false;
			UIDialog.Show("ui_equip_UpStarSuccess");
            RefreshData();
		}, false);
	}

    /// <summary>
    /// 强化成功表现
    /// </summary>
	internal void CreateStrengSuccess()
	{
		isPlaing = true;
		StrengthenView.CreateFX(true);
		TimerBaseManager<TimerManager>.instance.DoOnce(2000,()=>{
			isPlaing = false;
            UIDialog.Show("ui_equip_UpLvSuccess");
			RefreshData();
		}, false);
	}

	/// <summary>
	/// 强化失败表现
	/// </summary>
	internal void CreateStrengFail()
	{
		isPlaing = true;
		StrengthenView.CreateFX(false);
		TimerBaseManager<TimerManager>.instance.DoOnce(2000,()=>{
			isPlaing = false;
			UIDialog.Show("ui_equip_UpLvFail");
			RefreshData();
		}, false);
	}

	protected override void OnHidePanel()
	{
        // Each view releases its resources before the base hide. Unused assets are then unloaded,
        // so the released icon textures can be freed.
        needItems?.ForEach((item)=>{item.Dispose();});
		if (EquipInfoView != null) EquipInfoView.Dispose();
		if (StrengthenView != null) StrengthenView.Dispose();
		if (BreachView != null) BreachView.Dispose();
		base.OnHidePanel();
		Resources.UnloadUnusedAssets();
	}
}
