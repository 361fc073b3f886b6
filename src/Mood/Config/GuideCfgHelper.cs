/// <summary>
/// Helper for guide rows. Its own constructor calls no config loader.
/// </summary>
public class GuideCfgHelper : BaseCfgHelper<GuideCfgHelper, GuideCfg.GuideCfg>
{
    public GuideCfgHelper()
    {
    }
}
