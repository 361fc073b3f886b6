public class GuideCfgHelper : BaseCfgHelper<GuideCfgHelper, GuideCfg>
{
    public GuideCfgHelper()
    {
    }
}
