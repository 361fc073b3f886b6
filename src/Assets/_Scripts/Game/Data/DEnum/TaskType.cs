/// <summary> 任务类型 </summary>
public enum TaskType
{
    NoviceWelfare = 1,
    Achievement = 2,
    EveryDay = 3,
}
