/*
 * Draws one row of the daily task list. Binding builds reward slots from the "3Grid" children and
 * wires the get button. UpdateItem takes a TaskVo, fills money rewards first and then item drops,
 * hides spare slots and calls RefreshData. RefreshData writes the task text according to its
 * condition type, shows progress only while the task is Doing and colors the button only when the
 * task is Finished.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UIWelfareEveryDayItem : GridPartItem, IDispose {
    private UILabel MissionName;
    private UILabel MissionNum;

    internal TaskCfg curCfg;
    internal UITaskNetVo.TaskVo curTask;

    private GameObject GetBtn;
    private UILabel GetBtnLab;

    private List<UIBagItem> RewardItems = new List<UIBagItem>();

    public UIWelfareEveryDayItem() { }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs) {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        Transform rewardTrans = go.transform.Find("3Grid");
        for (int i = 0; i < rewardTrans.childCount; i++) {
            RewardItems.Add(new UIBagItem(rewardTrans.Find("Item" + i).gameObject));
        }
        MissionName = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionName");
        MissionNum = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionNum");
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");
        // Returns silently for WasGot and shows a dialog for Doing. Any other state, such as
        // Finished, requests the reward for curTask.taskId.
        MyEventListener.Get(GetBtn).onClick = g => {
            if (curTask.state == TaskState.WasGot) {//已经领取
                return;
            }
            if (curTask.state == TaskState.Doing) {//未完成
                UIDialog.Show("ui_task_NotFinished");
                return;
            }
            UITaskRequest.GetTaskReward(curTask.taskId);             
        };
    }

    public override void UpdateItem(object itemData) {
        var data = itemData as UITaskNetVo.TaskVo;
        UpdateItem(data);
    }


    public void UpdateItem(UITaskNetVo.TaskVo task) {
        curTask = task;
        curCfg = task.cfg;

        // Money rewards start at slot 0 with no bounds check, so their count must not exceed the
        // number of slots.
        for (int i = 0; i < curCfg.reward.AllMoney.Count; i++) {
            RewardItems[i].UpdateItem((int)curCfg.reward.AllMoney[i].type, curCfg.reward.AllMoney[i].num);
        }

        for (int i = 0; i < curCfg.reward.OutCfg.Count; i++) {
            // Drops fill the slots after the money rewards and stop when the slots run out.
            // Example: with 3 slots, 1 money reward and 4 drops, slot 0 gets the money, slots 1–2
            // get drops 0–1, and drops 2–3 are not shown.
            if (curCfg.reward.AllMoney.Count + i >= RewardItems.Count) {
                break;
            }
            RewardItems[i + curCfg.reward.AllMoney.Count].UpdateItem(curCfg.reward.OutCfg[i]);
        }
        // Hides every slot past the rewards used. Example: with 3 slots, 1 money reward and 1
        // drop, slot 2 is hidden.
        for (int i = curCfg.reward.AllMoney.Count + curCfg.reward.OutCfg.Count; i < RewardItems.Count; i++) {
            RewardItems[i].go.SetActive(false);
        }
        RefreshData();
    }

    internal void RefreshData() {
        // For CrossMainLine, targetValue is a CopyMainCfg id whose chapter and section are written
        // as Chinese numerals. For ArenaPosition, it is a DanCfg id shown by name. Any other type
        // formats the raw target value.
        switch (curCfg.conditionType) {
            case ConditionType.CrossMainLine:
                var mainCfg = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(curTask.targetValue);
                MissionName.text = Language.text(curCfg.condition, TextUtil.NumToChinese(mainCfg.chapter),TextUtil.NumToChinese(mainCfg.section));
                break;
            case ConditionType.ArenaPosition:
                var arenaCfg = BaseCfgHelper<DanCfgHelper, DanCfg>.instance.GetCfg(curTask.targetValue);
                MissionName.text = Language.text(curCfg.condition, arenaCfg.name);
                break;
            default:
                MissionName.text = Language.text(curCfg.condition, curTask.targetValue);
                break;
        }

        // The progress text is written in every state but is visible only while the task is Doing.
        MissionNum.gameObject.SetActive(curTask.state == TaskState.Doing);
        MissionNum.text = TextUtil.GetProgressText(curTask.currValue, curTask.targetValue);

        // WasGot shows the collected label and every other state shows "willGet". Only Finished
        // gets full color.
        GetBtnLab.text = Language.text(curTask.state == TaskState.WasGot ? "ui_task_beGot" : "ui_task_willGet");
        if (curTask.state == TaskState.Finished) {
            ColorUtil.Colour(GetBtn);
        } else {
            ColorUtil.Gray(GetBtn, true);
        }
    }

    public void Dispose() {
        if (RewardItems != null) {
            RewardItems.ForEach(item => {
                item.Dispose();
            });
        }
    }
}
