/// <summary>
/// Helper for task rows; its constructor calls AnalysisConfig with ConfigRule.Task.
/// </summary>
public class TaskCfgHelper : BaseCfgHelper<TaskCfgHelper, TaskCfg>
{
    public TaskCfgHelper()
    {
        AnalysisConfig(ConfigRule.Task);
    }
}
