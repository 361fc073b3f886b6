/// <summary>
/// 成就和任务系统协议接受
/// </summary>
public class UITaskReception : NetBaseReception<UITaskReception>, INetReception
{
    /// <summary>
    /// Handles task protocol replies by command id, parsing json into the matching response object
    /// and passing the result to UITaskDataMgr.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting indicator shown by UITaskRequest, except during the initial data load
        // and for command ids at or above ECmdLoginRegStart.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart) UIWaiting.Hide();

        switch ((TaskCmd)mCmd)
        {
            case TaskCmd.GET_TASK_LIST:
                UITaskNetVo.GetTaskListSVo taskData = Util.ToObject<UITaskNetVo.GetTaskListSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetData(taskData.type, taskData.noviceTasks);

                // The task list is also part of the initial data load, so its arrival is reported
                // to GameInitRequest.
                GameInitRequest.ReceptionData();
                break;
            case TaskCmd.GET_TASK_REWARD:
                UITaskNetVo.GetTaskRewardSVo rewardVo = Util.ToObject<UITaskNetVo.GetTaskRewardSVo>(json);
                // A failed claim shows the tip for its result code and leaves the task state
                // unchanged.
                if (rewardVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(rewardVo.result);
                    return;
                }

                PureSingleton<UITaskDataMgr>.instance.SetTaskIsGot(rewardVo.taskId);
                break;
            // Server pushes update a single task: one marks it finished, the other sets its
            // current progress value.
            case TaskCmd.PUSH_TASK_FINISH:
                UITaskNetVo.PushTaskFinishSVo getVo = Util.ToObject<UITaskNetVo.PushTaskFinishSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetTaskIsFinished(getVo.taskId);
                break;
            case TaskCmd.PUSH_TASK_VALUE:
                UITaskNetVo.PushTaskValueSVo vo = Util.ToObject<UITaskNetVo.PushTaskValueSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetTaskValue(vo.taskId, vo.currValue);
                break;
            default:
                break;
        }
    }
}
