/// <summary>
/// Helper for pool reward rows, which TreasureTypeCfg.AllReward filters by type.
/// </summary>
public class TreasureBoxCfgHelper : BaseCfgHelper<TreasureBoxCfgHelper, TreasureBoxCfg>
{
    public TreasureBoxCfgHelper()
    {
        AnalysisConfig(ConfigRule.TreasureBox);
    }
}
