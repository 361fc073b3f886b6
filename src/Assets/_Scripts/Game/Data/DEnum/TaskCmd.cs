/// <summary> 任务协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum TaskCmd
{
    GET_TASK_LIST = 1,
    GET_TASK_REWARD = 2,
    PUSH_TASK_FINISH = 10001,
    PUSH_TASK_VALUE = 10002,
}
