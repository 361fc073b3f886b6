/*
 * Shows the achievement task list in a LoopGrid of UITaskMissionItem cells. Beside it, the
 * selected task's description, progress, reward item, gold and diamond amounts and claim button
 * are shown. Data is read directly from UITaskDataMgr's Achievement list. Showing the panel
 * rebuilds the grid and selects the first cell one frame later, while RefreshItem updates a single
 * cell. Every selection goes through OnSelect: cells write to it, and its setter clears the old
 * cell and redraws the details.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UITaskMissionPanel : UIBasePanel
{
    //解绑类型要用EventListener
    public UIEventListener.VoidDelegate OnGet;
    #region UI组件

    /// <summary>方块列表</summary>
    private LoopGrid<UITaskMissionItem> taskGrid;

    //*********** Reward *******************

    private UILabel DescribeLabel;

    private UILabel Schedule;
    private UIBagItem PART_Item;

    private Transform Moneys;
    private UILabel Diamonds;
    private UILabel Golds;

    private GameObject GetBtn;
    private GameObject Complete;

    private UITaskNetVo.TaskVo onSelect;

    internal UITaskNetVo.TaskVo OnSelect
    {
        get { return onSelect; }
        set
        {
            // The old cell is deselected only when the selection changes. Matching is by taskId,
            // so a new TaskVo for the same task counts as no change.
            if (onSelect != null && (value == null || value.taskId != onSelect.taskId))
            {
                taskGrid.ForeachItem((a) =>
                {
                    if (a.task.taskId == onSelect.taskId)
                    {
                        a.IsSelect = false;
                    }
                });
            }
            onSelect = value;
            // Setting null only clears the field; the details keep their last content.
            if (value != null)
            {
                UpdateMissionDetails();
            }
        }
    }
    #endregion

    #region 重写的三方法

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        taskGrid = new LoopGrid<UITaskMissionItem>(GameObjectUtil.FindChildGO(transform, "MissionPanel/Grid"), "UI_Mission/PART_Mission", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "MissionPanel"));
        taskGrid.parentPanel = this;
        taskGrid.SetGridMessage(175f, 95f, 3);

        DescribeLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "DescribeLabel");
        Schedule = GameObjectUtil.FindChildComponent<UILabel>(transform, "Schedule");

        PART_Item = new UIBagItem(GameObjectUtil.FindChildGO(transform, "MissionReward/PART_Item"));

        Moneys = transform.Find("MissionReward/Moneys");
        Diamonds = GameObjectUtil.FindChildComponent<UILabel>(Moneys, "Diamonds/Label");
        Golds = GameObjectUtil.FindChildComponent<UILabel>(Moneys, "Golds/Label");

        Complete = GameObjectUtil.FindChildGO(transform, "MissionReward/Complete");
        GetBtn = GameObjectUtil.FindChildGO(transform, "MissionReward/Guide_Achievement_GetBtn");
    }

    protected override void AddDelegate()
    {
        // The current value of OnGet is copied onto the button here, so OnGet must be assigned
        // before this runs; a later reassignment does not reach the button.
        MyEventListener.Get(GetBtn).onClick = OnGet;
    }

    protected override void OnShowPanel()
    {
        RefreshAll(true);
    }

    #endregion

    #region 更新奖励面板详细信息

    /// <summary>
    /// 更新奖励面板详细信息
    /// </summary>
    private void UpdateMissionDetails()
    {
        UITaskNetVo.TaskVo task = OnSelect;
        switch (task.cfg.conditionType)
        {
            #region 关卡成就
            case ConditionType.CrossMainLine:
                // For main-line stages, targetValue and currValue are CopyMainCfg ids, not counts.
                // The target's chapter and section go into the text through TextUtil.NumToChinese,
                // and progress is shown as stage titles.
                CopyMainCfg endCopy = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(task.targetValue);
                DescribeLabel.text = Language.text(task.cfg.condition, TextUtil.NumToChinese(endCopy.chapter), TextUtil.NumToChinese(endCopy.section));

                CopyMainCfg currCopy = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(task.currValue);
                Schedule.text = TextUtil.GetProgressText(currCopy.Title, endCopy.Title, false);
                break;
            #endregion
            #region 竞技场成就
            case ConditionType.ArenaPosition:
                // For arena tasks the values are DanCfg ids. The target must have a config, while
                // a current id with no config shows an empty name.
                var targetDan = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(task.targetValue).name;
                DescribeLabel.text = Language.text(task.cfg.condition, targetDan);
                var currDan = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(task.currValue);
                string currName = currDan == null ? string.Empty : currDan.name;
                Schedule.text = TextUtil.GetProgressText(currName, targetDan, false);
                break;
            #endregion
            default:
                // Other conditions use the raw numbers; for example, currValue 3 and targetValue
                // 10 are passed to GetProgressText as 3 and 10.
                DescribeLabel.text = Language.text(task.cfg.condition, task.targetValue);
                Schedule.text = TextUtil.GetProgressText(task.currValue, task.targetValue, false);
                break;
        }

        // With no reward item, the item slot is hidden and the money block is moved to x = CenterX
        // (-60). Otherwise only the first OutCfg entry is shown and the money block returns to
        // zero.
        if (task.cfg.reward.OutCfg.Count == 0)
        {
            PART_Item.go.SetActive(false);
            Moneys.localPosition = Vector3.right * UITaskUtil.CenterX;
        }
        else
        {
            PART_Item.UpdateItem(task.cfg.reward.OutCfg[0]);
            Moneys.localPosition = Vector3.zero;
        }

        // A missing gold or diamond reward shows as +0.
        RewardMoney money = task.cfg.reward.AllMoney.Find(a => a.type == MoneyType.Gold);
        Golds.text = "+" + (money == null ? 0 : money.num);

        money = task.cfg.reward.AllMoney.Find(a => a.type == MoneyType.Diamonds);
        Diamonds.text = "+" + (money == null ? 0 : money.num);

        // The Complete mark shows only for claimed tasks. The claim button is coloured only for
        // Finished tasks and greyed otherwise.
        Complete.SetActive(task.state == TaskState.WasGot);

        if (task.state == TaskState.Finished)
        {
            ColorUtil.Colour(GetBtn);
        }
        else
        {
            ColorUtil.Gray(GetBtn, true);
        }
    }
    #endregion

    #region 外部主动刷新

    internal void RefreshItem(int taskID)
    {
        // Looks the task up in the manager's current Achievement list, so the grid index equals
        // the list index. A task that is no longer there, for example one removed after claiming,
        // is ignored.
        int index = PureSingleton<UITaskDataMgr>.instance[TaskType.Achievement].FindIndex(a => a.taskId == taskID);
        if (index == -1)
        {
            return;
        }
        taskGrid.ChangeItemData(PureSingleton<UITaskDataMgr>.instance[TaskType.Achievement][index], index);
        // The details are redrawn only when the refreshed task is the selected one.
        if (OnSelect.taskId == taskID)
        {
            UpdateMissionDetails();
        }
    }

    internal void RefreshAll(bool isToTop = false)
    {
        List<UITaskNetVo.TaskVo> data = PureSingleton<UITaskDataMgr>.instance[TaskType.Achievement];
        List<object> datas = new List<object>();
        // The grid takes a List<object>, so the tasks are copied into a new list; the TaskVo
        // objects themselves stay shared with the manager.
        data.ForEach(a => datas.Add(a));
        taskGrid.ResetData(datas, isToTop);
        // Selection waits one frame on the timer after ResetData, then picks the first cell, which
        // also fills the details through OnSelect.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () => { taskGrid.itemList[0].IsSelect = true; });
    }
    #endregion
    protected override void OnHidePanel()
    {
        // The grid and reward item are disposed when the panel hides, and unused assets are
        // unloaded after base.OnHidePanel.
        if (taskGrid != null)
        {
            taskGrid.Dispose();
        }
        if (PART_Item != null)
        {
            PART_Item.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
