/// <summary>
/// 任务系统请求
/// </summary>
public class UITaskRequest
{
    /// <summary>
    /// Shows the waiting indicator, which UITaskReception hides on reply; isAll fills the request's
    /// all flag.
    /// </summary>
    public static void GetTaskList( TaskType type, bool isAll = true)
    {
        UIWaiting.Show();
        var vo = new UITaskNetVo.GetTaskListCVo();
        vo.type = type;
        vo.all = isAll;

        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_TASK_LIST, vo);
    }

    /// <summary>
    /// The reply comes back through the GET_TASK_REWARD case, which marks the task as claimed on
    /// success.
    /// </summary>
    public static void GetTaskReward(int taskID)
    {
        UIWaiting.Show();
        var vo= new UITaskNetVo.GetTaskRewardCVo();
        vo.taskId = taskID;

        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_TASK_REWARD, vo);
    }
}
