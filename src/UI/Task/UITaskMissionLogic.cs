/// <summary>
/// 成就逻辑控制
/// </summary>
public class UITaskMissionLogic : UIBaseLogic<UITaskMissionPanel>
{
    /// <summary>
    /// Wires the achievement panel: the claim button sends a reward request only for a selected
    /// task that is neither claimed nor still in progress.
    /// </summary>
    protected override void InitPanel()
    {
        panel.OnGet = (go) =>
        {
            // A task whose reward was already claimed ignores the click without any message.
            if (panel.OnSelect.state == TaskState.WasGot)
            {
                return;
            }

            if (panel.OnSelect.state == TaskState.InProgress)
            {
                // An unfinished task only gets a dialog; no request is sent.
                UIDialog.Show("ui_task_NotFinished");
                return;
            }

            UITaskRequest.GetTaskReward(panel.OnSelect.taskId);
        };

        // Each per-task achievement message passes its int to panel.RefreshItem, while
        // Achievement_GetInfo refreshes the whole list; RemoveObserver unsubscribes the same
        // method and target pairs, so they match for removal.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<int>(EMessage.Achievement_GetReward, panel.RefreshItem);
            MessageCenter.AddMessage<int>(EMessage.Achievement_IsFinished, panel.RefreshItem);
            MessageCenter.AddMessage<int>(EMessage.Achievement_ValueChange, panel.RefreshItem);

            MessageCenter.AddMessage(EMessage.Achievement_GetInfo, RefreshData);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<int>(EMessage.Achievement_GetReward, panel.RefreshItem);
            MessageCenter.RemoveMessage<int>(EMessage.Achievement_IsFinished, panel.RefreshItem);
            MessageCenter.RemoveMessage<int>(EMessage.Achievement_ValueChange, panel.RefreshItem);

            MessageCenter.RemoveMessage(EMessage.Achievement_GetInfo, RefreshData);
        };
    }

    private void RefreshData()
    {
        panel.RefreshAll(false);
    }
}
