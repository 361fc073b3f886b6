/// <summary>
/// Calls AnalysisConfig with the MapCfg rule when the helper is constructed.
/// </summary>
public class MapCfgHelper : BaseCfgHelper<MapCfgHelper, MapCfg>
{
    public MapCfgHelper()
    {
        AnalysisConfig(ConfigRule.MapCfg);
    }
}
