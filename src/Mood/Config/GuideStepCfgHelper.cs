/// <summary>
/// Helper for guide step rows. Its own constructor calls no config loader.
/// </summary>
public class GuideStepCfgHelper : BaseCfgHelper<GuideStepCfgHelper, GuideStepCfg>
{
    public GuideStepCfgHelper()
    {
    }
}
