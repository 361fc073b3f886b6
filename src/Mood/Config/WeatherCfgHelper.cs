/// <summary>
/// Calls AnalysisConfig with the WeatherCfg rule when the helper is constructed.
/// </summary>
public class WeatherCfgHelper : BaseCfgHelper<WeatherCfgHelper, WeatherCfg>
{
    public WeatherCfgHelper()
    {
        AnalysisConfig(ConfigRule.WeatherCfg);
    }
}
