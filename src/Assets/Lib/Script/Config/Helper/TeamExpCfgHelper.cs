/// <summary>
/// Helper for team level rows; its constructor calls AnalysisConfig with ConfigRule.TeamExp.
/// </summary>
public class TeamExpCfgHelper : BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>
{
    public TeamExpCfgHelper()
    {
        AnalysisConfig(ConfigRule.TeamExp);
    }
}
