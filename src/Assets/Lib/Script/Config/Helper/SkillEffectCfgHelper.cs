/// <summary>
/// Typed lookup for effect rows, which SkillCfg.cfgEffect queries by fx.
/// </summary>
public class SkillEffectCfgHelper : BaseCfgHelper<SkillEffectCfgHelper, SkillEffectCfg>
{
    public SkillEffectCfgHelper()
    {
    }
}
