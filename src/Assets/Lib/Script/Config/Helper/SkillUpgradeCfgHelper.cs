/// <summary>
/// Typed lookup for SkillUpgradeCfg rows, adding nothing to BaseCfgHelper.
/// </summary>
public class SkillUpgradeCfgHelper : BaseCfgHelper<SkillUpgradeCfgHelper, SkillUpgradeCfg>
{
    public SkillUpgradeCfgHelper()
    {
    }
}
