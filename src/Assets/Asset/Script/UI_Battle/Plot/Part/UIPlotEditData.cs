/*
 * Editor logic for a plot script. It keeps the ordered step list plotCfg.stepList and the id-keyed
 * plotCfgDictionary in step, mirrors the steps in the _OrderList popup, and copies form fields to
 * and from the selected step, CurPlotCfgStep. OnStart fills the type popups and wires the buttons.
 * Picking a step in _OrderList loads it through SetOrderData, and add, insert and remove change
 * both collections through AddPlotCfg. Step ids are 1-based and insert and remove shift them to
 * stay contiguous, so step n sits at index n-1 of stepList; persistence goes through the
 * SaveToLocal hook.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

/// <summary>
/// 编辑数据部分
/// </summary>
public abstract class UIPlotEditData : UIPlotEditBase 
{
	/// <summary>
	/// Maps each EPlotType value, as an int, to its enum name; it fills _OrderTypeList and turns a
	/// step's plotType back into popup text in SetOrderData.
	/// </summary>
	protected Dictionary<int, string> orderTypes = new Dictionary<int, string>();
	/// <summary>
	/// Same mapping for EPlotBaseValue, feeding _BaseValueTypeList.
	/// </summary>
	protected Dictionary<int, string> baseValueTypes = new Dictionary<int, string>();

	protected override void OnStart()
	{
		base.OnStart();

		// Only the types added here can be picked or shown; a step whose plotType is not
		// registered here makes the dictionary lookup in SetOrderData throw.
		orderTypes.Add((int)EPlotType.创建机甲, EPlotType.创建机甲.ToString());
		orderTypes.Add((int)EPlotType.删除机甲, EPlotType.删除机甲.ToString());
		orderTypes.Add((int)EPlotType.显示机甲, EPlotType.显示机甲.ToString());
		orderTypes.Add((int)EPlotType.机甲移动, EPlotType.机甲移动.ToString());
		orderTypes.Add((int)EPlotType.改变方向, EPlotType.改变方向.ToString());

        orderTypes.Add((int)EPlotType.播放动作, EPlotType.播放动作.ToString());
		orderTypes.Add((int)EPlotType.播放特效, EPlotType.播放特效.ToString());
        orderTypes.Add((int)EPlotType.删除特效, EPlotType.删除特效.ToString());
		orderTypes.Add((int)EPlotType.播放声音, EPlotType.播放声音.ToString());
		orderTypes.Add((int)EPlotType.播放背景音乐, EPlotType.播放背景音乐.ToString());
		orderTypes.Add((int)EPlotType.屏幕震动, EPlotType.屏幕震动.ToString());

		orderTypes.Add((int)EPlotType.相机聚焦, EPlotType.相机聚焦.ToString());
		orderTypes.Add((int)EPlotType.卡牌对话, EPlotType.卡牌对话.ToString());
		orderTypes.Add((int)EPlotType.黑屏文字, EPlotType.黑屏文字.ToString());
        orderTypes.Add((int)EPlotType.剧情旁白, EPlotType.剧情旁白.ToString());
		orderTypes.Add((int)EPlotType.传送机甲, EPlotType.传送机甲.ToString());

		orderTypes.Add((int)EPlotType.使用技能, EPlotType.使用技能.ToString());
		orderTypes.Add((int)EPlotType.添加Buff, EPlotType.添加Buff.ToString());
		orderTypes.Add((int)EPlotType.移除Buff, EPlotType.移除Buff.ToString());
		orderTypes.Add((int)EPlotType.改变基础数值, EPlotType.改变基础数值.ToString());

		orderTypes.Add((int)EPlotType.完全恢复, EPlotType.完全恢复.ToString());
		orderTypes.Add((int)EPlotType.触发引导, EPlotType.触发引导.ToString());
		orderTypes.Add((int)EPlotType.设置自动战斗, EPlotType.设置自动战斗.ToString());

        orderTypes.Add((int)EPlotType.改变天气特效, EPlotType.改变天气特效.ToString());
        orderTypes.Add((int)EPlotType.恢复原天气特效, EPlotType.恢复原天气特效.ToString());
		// Each popup item shows the enum name and carries the int value as data, which
		// OnOrderTypeListChange and SaveOrderData cast back to the enum.
		orderTypes.ForEach((orderObj) =>{
			_OrderTypeList.AddItem(orderObj.Value, orderObj.Key);
		});

		baseValueTypes.Add((int)EPlotBaseValue.改变HP, EPlotBaseValue.改变HP.ToString());
		baseValueTypes.Add((int)EPlotBaseValue.改变MP, EPlotBaseValue.改变MP.ToString());
		baseValueTypes.Add((int)EPlotBaseValue.改变怒气, EPlotBaseValue.改变怒气.ToString());
		baseValueTypes.ForEach((orderObj)=>{
			_BaseValueTypeList.AddItem(orderObj.Value, orderObj.Key);
		});

        // These are fixed hierarchy paths; if a child is missing, Find returns null and
        // .gameObject throws.
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/AddOrderButton").gameObject).onClick = OnAddOrderButton;
		MyEventListener.Get(transform.Find("Content/Scroll View/Grid/AddOrderButton/InsertOrderButton").gameObject).onClick = OnInsertOrderButton;
		MyEventListener.Get(transform.Find("Content/Scroll View/Grid/SaveOrderButton/RemoveOrderButton").gameObject).onClick = OnRemoveOrderButton;
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/SaveOrderButton").gameObject).onClick = OnSaveOrderButton;
        EventDelegate.Add(_OrderList.onChange, OnOrderListChange);
        EventDelegate.Add(_OrderTypeList.onChange, OnOrderTypeListChange);

		// Both dictionaries need an entry with key 0. The defaults are set after the listeners are
		// attached, so the type change handler can apply field visibility for the first type.
		_OrderTypeList.value = orderTypes[0] as string;
		_BaseValueTypeList.value = baseValueTypes[0] as string;
    }

    // 添加命令单元
    private void OnAddOrderButton(GameObject go)
    {
		// The new step gets id maxOrder + 1, and AddPlotCfg appends it to stepList only when that
		// id equals stepList.Count + 1.
		PlotCfgStep orderVo = new PlotCfgStep();
		orderVo.stepId = maxOrder + 1;
		AddPlotCfg(orderVo.stepId, orderVo);
        _OrderList.AddItem(orderVo.stepId.ToString(), orderVo.stepId);
        // When the popup raises onChange, OnOrderListChange makes the new step CurPlotCfgStep
        // before SaveOrderData writes the form into it.
        _OrderList.value = orderVo.stepId.ToString();
		SaveOrderData();
    }

    // 插入命令单元
    private void OnInsertOrderButton(GameObject go)
    {
        // Empty input does nothing, and non-numeric text makes int.Parse throw.
        if (_AddInsertLabel.value == string.Empty)
        {
            return;
        }

        int insertId = int.Parse(_AddInsertLabel.value);
        // Only ids from 1 up to maxOrder - 1 are accepted.
        if (insertId <= 0 || insertId >= maxOrder)
        {
            return;
        }

		PlotCfgStep orderVo = new PlotCfgStep();
		orderVo.stepId = insertId;
		int endId = plotCfg.stepList.Count - 1;
		// Walks from the end so each shifted step is moved before its old slot is reused. With
		// steps 1, 2, 3 and insertId 2, step 3 becomes 4 and is appended, step 2 becomes 3 and
		// overwrites index 2, and step 1 is untouched. The new step then fills index 1.
		for (int i = endId; i >= 0; i--) 
		{
			if (plotCfg.stepList[i].stepId >= insertId)
			{
				plotCfg.stepList[i].stepId = plotCfg.stepList[i].stepId + 1;
				AddPlotCfg(plotCfg.stepList[i].stepId, plotCfg.stepList[i]);
			}
		}
		AddPlotCfg(orderVo.stepId, orderVo);
		// Rebuilding the popup refreshes every shifted label and moves the selection to the last
		// item.
		InitOrderPopupList();
		SaveOrderData();

		// Reselects the label of CurPlotCfgStep after the rebuild moved the selection.
		_OrderList.value = CurPlotCfgStep.StepText();
    }

    // 移除命令单元
    private void OnRemoveOrderButton(GameObject go)
    {
		// With an empty field the last id, maxOrder, is removed; valid ids run from 1 to maxOrder.
		int removeId = 0;
        if (_RemoveInsertLabel.value == string.Empty)
        {
            removeId = maxOrder;
        }
		else 
		{
			removeId = int.Parse(_RemoveInsertLabel.value);
		}

		if(removeId <= 0 || removeId > maxOrder)
		{
			return;
		}

		PlotCfgStep orderVo = plotCfgDictionary[removeId];
        if (orderVo != null)
        {
			// Later steps move down one id and are rewritten at index id - 1. With steps 1, 2, 3
			// and removeId 2, the list becomes [1, 3] and step 3 becomes 2. The now-unused key 3,
			// which is Count + 1, is then dropped from the dictionary.
			plotCfg.stepList.Remove(orderVo);
			int endId = plotCfg.stepList.Count;
			for (int i = 0; i < endId; i++) 
			{
				if (plotCfg.stepList[i].stepId > removeId)
				{
					plotCfg.stepList[i].stepId = plotCfg.stepList[i].stepId - 1;
					AddPlotCfg(plotCfg.stepList[i].stepId, plotCfg.stepList[i]);
				}
			}

			plotCfgDictionary.Remove(plotCfg.stepList.Count + 1);
			// An emptied list gets a fresh step, so the popup is not left without entries.
			if (plotCfg.stepList.Count == 0)
			{
				OnAddOrderButton(null);
			}
			InitOrderPopupList();
		}

		// This persists through SaveToLocal directly, without copying form fields into a step.
		SaveToLocal();
    }

	// 保存单个命令信息，确认真正的修改
	private void OnSaveOrderButton(GameObject go)
	{
        // Stores the role id list on the plot, then writes the form into CurPlotCfgStep.
        plotCfg.roleIdList = _OurCardIdList.value;
		SaveOrderData();
	}

	// 命令单元Change
	private void OnOrderListChange()
	{
		// data is the stepId given to AddItem; null means nothing is selected.
		if (_OrderList.data != null) 
		{
			PlotCfgStep orderVo = plotCfgDictionary[(int)_OrderList.data];
			SetOrderData(orderVo);
		}
	}

	// 命令类型改变
	private void OnOrderTypeListChange()
	{
		// data holds the int value added in OnStart and is parsed back from its string form.
		EPlotType orderType = (EPlotType)int.Parse(_OrderTypeList.data.ToString());
		// activeItemList lists which form items a type uses. goList pairs each item with its
		// GameObject, which is shown only when listed.
		List<ePlotItem> itemList = activeItemList[orderType];
		if(itemList == null)
		{
			return;
		}

		goList.ForEach((keyValue)=>{
			if(itemList.Contains(keyValue.Key))
			{
				keyValue.Value.SetActive(true);
			}
			else
			{
				keyValue.Value.SetActive(false);
			}
		});
		
		// Re-enables the grid so its rows can be laid out again after the visibility changes.
		_Grid.enabled = true;
	}

    /// <summary>
    /// 初始化命令单元
    /// </summary>
    protected void InitOrderPopupList()
    {
        // Rebuilds the popup in stepList order, labelling each row with StepText() and storing
        // stepId as data. It then selects the last step, or clears the selection when there is
        // none.
        _OrderList.Clear();
		
		plotCfg.stepList.ForEach( (PlotCfgStep plotCfgStep) =>{
			_OrderList.AddItem(plotCfgStep.StepText(), plotCfgStep.stepId);
		});

        if (_OrderList.items.Count > 0)
        {
            _OrderList.value = _OrderList.items[_OrderList.items.Count - 1];
        }
		else
		{
			_OrderList.value = string.Empty;
		}

		_OurCardIdList.value = plotCfg.roleIdList;
    }

    /// <summary>
    /// 添加命令单元
    /// </summary>
    /// <param name="stepId">命令ID</param>
    /// <param name="value">Value.</param>
    protected void AddPlotCfg(int stepId, PlotCfgStep value)
    {
        // Inserts or overwrites the id-keyed entry, then places the same step in stepList.
        if (plotCfgDictionary.ContainsKey(stepId))
        {
            plotCfgDictionary[stepId] = value;
        }
        else
        {
            plotCfgDictionary.Add(stepId, value);
        }

		AddPlotCfgList(value);
    }

	/// <summary>
	/// 添加到命令集合
	/// </summary>
	/// <param name="value">Value.</param>
	protected void AddPlotCfgList(PlotCfgStep value)
	{
		// An id of Count + 1 appends, and ids up to Count overwrite index id - 1. Ids further past
		// the end leave the list unchanged while the dictionary still holds them.
		if (value.stepId == plotCfg.stepList.Count + 1)
		{
			plotCfg.stepList.Add(value);
		}
		else if (value.stepId <= plotCfg.stepList.Count)
		{
			plotCfg.stepList[value.stepId - 1] = value;
		}
	}

	/// <summary>
	/// 获取最大命令单元
	/// </summary>
	/// <returns>The max order PlotCfgStep.</returns>
	protected PlotCfgStep GetMaxOrderPlotCfg()
	{
		// Requires a non-empty stepList, and returns the last element rather than searching by id.
		return plotCfg.stepList[plotCfg.stepList.Count - 1];
	}

	private void SaveOrderData()
	{
		// Without a selected step, nothing is written or saved.
		if (CurPlotCfgStep == null)
		{
			return;
		}

		// Empty numeric fields count as 0 for delay, model id and x, y, d. Skill damage and alpha
		// are parsed without that fallback, so their fields need integer text.
		CurPlotCfgStep.delayTime = int.Parse(string.IsNullOrEmpty(_DelayTimeLabel.value) ? "0" : _DelayTimeLabel.value);
		CurPlotCfgStep.value = _ValueLabel.value;
		CurPlotCfgStep.modelId = int.Parse(string.IsNullOrEmpty(_ModelIDLabel.value) ? "0" : _ModelIDLabel.value);
		CurPlotCfgStep.modelAlias = _ModelMarkLabel.value;
		CurPlotCfgStep.targetAlias = _TargetModelMarkLabel.value;
        CurPlotCfgStep.narratageName = _NarratageNameLabel.value;
        CurPlotCfgStep.narratageIcon = _NarratageIconLabel.value;
		CurPlotCfgStep.skillDamage = int.Parse(_SkillDamageLabel.value);
		CurPlotCfgStep.background = _Background.value;
		CurPlotCfgStep.alpha = int.Parse(_Alpha.value);
        CurPlotCfgStep.isLeft = _IsLeft.value;
		CurPlotCfgStep.x = int.Parse(string.IsNullOrEmpty(_XLabel.value) ? "0" : _XLabel.value);
		CurPlotCfgStep.y = int.Parse(string.IsNullOrEmpty(_YLabel.value) ? "0" : _YLabel.value);
		CurPlotCfgStep.d = int.Parse(string.IsNullOrEmpty(_DLabel.value) ? "0" : _DLabel.value);
        CurPlotCfgStep.cameraFocus = _CameraFocusLabel.value;
		CurPlotCfgStep.plotType = (EPlotType)_OrderTypeList.data;
		CurPlotCfgStep.baseValueType = (EPlotBaseValue)_BaseValueTypeList.data;

		// Finds the popup row whose data equals the step id and renames it, so the row text
		// follows the edited fields.
		int index = _OrderList.itemData.FindIndex((obj)=>{
			return (int)obj == CurPlotCfgStep.stepId;
		});
		_OrderList.items[index] = CurPlotCfgStep.StepText();
		_OrderList.value = CurPlotCfgStep.StepText();
		
		SaveToLocal();
	}

	/// <summary>
	/// Persistence hook called after edits; it is empty here and in UIPlotEditFile.
	/// </summary>
	protected virtual void SaveToLocal()
	{
	}

    /// <summary>
    /// 设置命令数据
    /// </summary>
    /// <param name="plotCfgStep">命令单元</param>
	private void SetOrderData(PlotCfgStep plotCfgStep)
    {
        // A null step leaves the form and CurPlotCfgStep unchanged.
        if (plotCfgStep == null)
        {
            return;
        }

        CurPlotCfgStep = plotCfgStep;
        _DelayTimeLabel.value = plotCfgStep.delayTime.ToString();
        _ModelIDLabel.value = plotCfgStep.modelId.ToString();
		_ModelMarkLabel.value = plotCfgStep.modelAlias;
		_TargetModelMarkLabel.value = plotCfgStep.targetAlias;
        _NarratageNameLabel.value = CurPlotCfgStep.narratageName;
        _NarratageIconLabel.value = CurPlotCfgStep.narratageIcon;
		_SkillDamageLabel.value = CurPlotCfgStep.skillDamage.ToString();
		_ValueLabel.value = plotCfgStep.value;
        _XLabel.value = plotCfgStep.x.ToString();
        _YLabel.value = plotCfgStep.y.ToString();
        _DLabel.value = plotCfgStep.d.ToString();
        _CameraFocusLabel.value = plotCfgStep.cameraFocus;
		// Names come from the dictionaries filled in OnStart, so the step's baseValueType and
		// plotType must be registered there. Setting the type popup also updates which fields are
		// shown.
		_BaseValueTypeList.value = baseValueTypes[(int)plotCfgStep.baseValueType] as string;
		_OrderTypeList.value = orderTypes[(int)plotCfgStep.plotType] as string;
		_Background.value = plotCfgStep.background;
		_Alpha.value = plotCfgStep.alpha.ToString();
        _IsLeft.value = plotCfgStep.isLeft;
    }
}
