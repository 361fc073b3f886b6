/*
 * Drives one row of the novice-welfare task list: the task name, condition text, progress, reward
 * slots taken from the 3Grid child, and a claim button. UpdateItem stores the task and its config,
 * puts money rewards first and item rewards after them, hides any unused slots, then calls
 * RefreshData. RefreshData rewrites the condition text, progress and button state, and can be
 * called on its own when only the task's values change. A click claims the reward only for a task
 * that is neither claimed nor in progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWelfareNoviceItem : GridPartItem, IDispose
{
    internal TaskCfg curCfg;
    internal UITaskNetVo.TaskVo curTask;

    UILabel MissionName;
    UILabel MissionNum;
    UILabel Date;

    List<UIBagItem> RewardItems = new List<UIBagItem>();
    GameObject GetBtn;
    UILabel GetBtnLab;

    public UIWelfareNoviceItem()
    {
    }

    public UIWelfareNoviceItem(GameObject go)
    {
        this.OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        Date = go.transform.Find("Date").GetComponent<UILabel>();

        var transItem = go.transform.Find("3Grid");
        // One slot is bound per child, found by the name Item0, Item1 and so on, so the children
        // must be named in that sequence.
        for (int i = 0; i < transItem.childCount; i++)
        {
            RewardItems.Add(new UIBagItem(transItem.Find("Item" + i).gameObject));
        }

        MissionName = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionName");
        MissionNum = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionNum");

        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");

        MyEventListener.Get(GetBtn).onClick = g =>
        {
            // A claimed task ignores the click, and a task in progress shows a dialog. Any other
            // state sends the claim.
            if (curTask.state == TaskState.WasGot) return;
            if (curTask.state == TaskState.Doing)
            {
                UIDialog.Show("ui_task_NotFinished");
                return;
            }
            UITaskRequest.GetTaskReward(curTask.taskId);
        };
    }

    override public void UpdateItem(object itemData)
    {
        UITaskNetVo.TaskVo cfg = itemData as UITaskNetVo.TaskVo;
        UpdateItem(cfg);
    }

    public void UpdateItem(UITaskNetVo.TaskVo task)
    {
        curTask = task;
        curCfg = task.cfg;

        // The Date label shows the task name.
        Date.text = curCfg.Name;
        var length = curCfg.reward.AllMoney.Count;
        // Money rewards fill the slots from index 0 onward.
        for (int i = 0; i < length; i++)
        {
            RewardItems[i].UpdateItem((int)curCfg.reward.AllMoney[i].type, curCfg.reward.AllMoney[i].num);
        }

        length = curCfg.reward.OutCfg.Count;
        for (int i = 0; i < length; i++)
        {
            // Item rewards follow the money rewards and stop once the slots run out. With 2 money
            // rewards, 2 items and 3 slots, slots 0 to 2 are filled and the last item is dropped.
            if (curCfg.reward.AllMoney.Count + i >= RewardItems.Count) break;
            RewardItems[i + curCfg.reward.AllMoney.Count].UpdateItem(curCfg.reward.OutCfg[i]);
        }

        length = RewardItems.Count;
        // Slots after the last reward are hidden; 1 money reward and 1 item in 3 slots hides slot
        // 2.
        for (int i = curCfg.reward.AllMoney.Count + curCfg.reward.OutCfg.Count; i < length; i++)
        {
            RewardItems[i].go.SetActive(false);
        }

        RefreshData();
    }

    internal void RefreshData()
    {
        switch (curCfg.conditionType)
        {
            case ConditionType.CrossMainLine:
                // Main-line tasks show the chapter and section of the target copy config, passed
                // through NumToChinese.
                var mainNeedCfg = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(curTask.targetValue);
                MissionName.text = Language.text(curCfg.condition, TextUtil.NumToChinese(mainNeedCfg.chapter), TextUtil.NumToChinese(mainNeedCfg.section));
                break;
            case ConditionType.ArenaPosition:
                // Arena tasks show the name from the target DanCfg.
                var danNeedCfg = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(curTask.targetValue);
                MissionName.text = Language.text(curCfg.condition, danNeedCfg.name);
                break;
            default:
                // Other conditions put the raw target value into the text.
                MissionName.text = Language.text(curCfg.condition, curTask.targetValue);
                break;
        }

        // The progress label is visible only while the task is in progress. Only a finished task
        // gets the coloured button.
        MissionNum.gameObject.SetActive(curTask.state == TaskState.Doing);
        MissionNum.text = TextUtil.GetProgressText(curTask.currValue, curTask.targetValue);
        GetBtnLab.text = Language.text(curTask.state == TaskState.WasGot ? "ui_task_beGot" : "ui_task_willGet");
        if (curTask.state == TaskState.Finished)
            ColorUtil.Colour(GetBtn);
        else
            ColorUtil.Gray(GetBtn, true);
    }

    public void Dispose()
    {
        if (RewardItems != null) RewardItems.ForEach(item => item.Dispose());
    }
}
