/*
 * Shows the novice-welfare tab: a loop grid of novice tasks, plus one overall task, the one whose
 * condition is FinishedNovice, drawn as a progress block with its own claim button. UpdateView
 * leaves the overall task out of the list, sorts the rest, reloads the grid and scrolls to the
 * first row. It then calls UpdateJindu, which looks up the overall task into nowTotal and draws
 * its progress and button. UpdateTask sends a changed task id either to UpdateJindu or to the
 * matching grid row.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWelfareNoviceView : UIWelfareBaseView, IDispose
{
    UIWelfareTotalRewardView totalReward;

    /// <summary>
    /// Set by UpdateJindu. The claim button and UpdateTask read it, and UpdateTask does nothing
    /// while it is null.
    /// </summary>
    internal UITaskNetVo.TaskVo nowTotal;

    LoopGrid<UIWelfareNoviceItem> noviceGrid;
    GameObject GetBtn;
    UILabel GetBtnLab;

    public UIWelfareNoviceView(GameObject go, UIWelfarePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        noviceGrid = new LoopGrid<UIWelfareNoviceItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"),
            "UI_Welfare/PART_NoviceWelfare", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        noviceGrid.SetGridMessage(140, 140);
        totalReward = new UIWelfareTotalRewardView(go);

        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");

        MyEventListener.Get(GetBtn).onClick = g =>
        {
            if (nowTotal.state == TaskState.WasGot) return;
            if (nowTotal.state == TaskState.Doing)
            {
                UIDialog.Show("ui_task_NotFinished");
                return;
            }
            UITaskRequest.GetTaskReward(nowTotal.taskId);
        };
    }

    public override void UpdateView()
    {
        go.SetActive(true);
        // The overall task is filtered out here because it appears in the progress block instead.
        List<UITaskNetVo.TaskVo> noviceList = PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare].FindAll(a => a.cfg.conditionType != ConditionType.FinishedNovice);

        // Finished tasks sort first, then tasks in progress, then claimed tasks. Equal states
        // compare as 0, and List.Sort does not keep their original order.
        noviceList.Sort((UITaskNetVo.TaskVo a, UITaskNetVo.TaskVo b) =>
        {
            if (a.state != b.state)
            {
                if (a.state == TaskState.WasGot || b.state == TaskState.Finished) return 1;
            }
            if (a.state != b.state)
            {
                if (b.state == TaskState.WasGot || a.state == TaskState.Finished) return -1;
            }
            return 0;
        });

        var datas = new List<object>();
        noviceList.ForEach(a => datas.Add(a));
        noviceGrid.ResetData(datas);

        // Each opening starts at the top of the list.
        noviceGrid.GotoIndex(0);

        UpdateJindu();
    }

    public override void HideView()
    {
        go.SetActive(false);
    }

    internal void UpdateJindu()
    {
        nowTotal = PureSingleton<UITaskDataMgr>.instance.TaskDic[TaskType.NoviceWelfare].Find(d => d.cfg.conditionType == ConditionType.FinishedNovice);

        totalReward.UpdateJindu(nowTotal.cfg.reward, nowTotal.currValue, nowTotal.targetValue);

        // Shows the got label only once claimed; the button is coloured only while the task is
        // finished and unclaimed.
        GetBtnLab.text = Language.text(nowTotal.state == TaskState.WasGot ? "ui_task_beGot" : "ui_task_willGet");
        if (nowTotal.state == TaskState.Finished)
            ColorUtil.Colour(GetBtn);
        else
            ColorUtil.Gray(GetBtn, true);
    }

    /// <summary>
    /// An id that matches neither the overall task nor a built row is ignored.
    /// </summary>
    public void UpdateTask(int taskID)
    {
        if (nowTotal != null)
        {
            if (taskID == nowTotal.taskId)
            {
                UpdateJindu();
            }
            else
            {
                var item = noviceGrid.itemList.Find(a => a.curTask.taskId == taskID);
                if (item != null)
                {
                    item.RefreshData();
                }
            }
        }
    }

    public void Dispose()
    {
        if (totalReward != null)
            totalReward.Dispose();
        if (noviceGrid != null)
            noviceGrid.Dispose();
    }
}
