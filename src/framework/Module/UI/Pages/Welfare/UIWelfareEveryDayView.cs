/*
 * Shows the daily task page. UpdateView sorts the EveryDay task list from UITaskDataMgr in place,
 * copies it into an object list for a LoopGrid and scrolls to the top. UpdateTask refreshes a
 * single row by its task id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWelfareEveryDayView : UIWelfareBaseView {
    private LoopGrid<UIWelfareEveryDayItem> everyDayGrid;

    public UIWelfareEveryDayView(GameObject go, UIWelfarePanel parent) : base(go, parent) { }

    public override void OnBindPanelElements() {

        everyDayGrid = new LoopGrid<UIWelfareEveryDayItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"), "UI_Welfare/PART_EveryDayTask", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        everyDayGrid.SetGridMessage(140, 140, 1);
    }

    public override void UpdateView() {
        go.SetActive(true);

        List<UITaskNetVo.TaskVo> ls = PureSingleton<UITaskDataMgr>.instance[TaskType.EveryDay];
        // Finished tasks go before others and WasGot tasks after others; two tasks in the same
        // state compare equal. Example: a Doing and b Finished gives 1, so a follows b; a Doing
        // and b WasGot gives -1.
        ls.Sort((a,b)=>{
            if (a.state != b.state) {
                if (a.state == TaskState.WasGot || b.state == TaskState.Finished) {
                    return 1;
                }
            }
            if (a.state != b.state) {
                if (b.state == TaskState.WasGot || a.state == TaskState.Finished) {
                    return -1;
                }
            }
            return 0;
        });
        List<System.Object> datas = new List<System.Object>(); 
        ls.ForEach(a =>{
            datas.Add(a);
        });

        everyDayGrid.ResetData(datas, true);
        everyDayGrid.GotoIndex(0);
    }


    public override void HideView() {
        go.SetActive(false);
    }

    /// <summary>
    /// 用于更新当个成就
    /// </summary>
    public void UpdateTask(int taskID) {
        // Searches only the rows the grid has built. A task without a built row is skipped.
        var item = everyDayGrid.itemList.Find(a => { return a.curTask.taskId == taskID; });
        if (item != null) {
            item.RefreshData();
        }
    }
}
