/// <summary>
/// Helper for training rows; its constructor calls AnalysisConfig with ConfigRule.Train.
/// </summary>
public class TrainCfgHelper : BaseCfgHelper<TrainCfgHelper, TrainCfg>
{
    public TrainCfgHelper()
    {
        AnalysisConfig(ConfigRule.Train);
    }
}
