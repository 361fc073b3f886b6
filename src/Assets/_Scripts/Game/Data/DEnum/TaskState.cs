/// <summary> 任务状态 </summary>
public enum TaskState
{
    Doing = 0,
    InProgress = Doing,
    Finished = 1,
    WasGot = 2,
}
