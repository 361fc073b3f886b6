/// <summary> 任务条件类型 </summary>
public enum ConditionType
{
    CrossMainLine = 1,
    ArenaPosition = 2,
    FinishedNovice = 3,
}
