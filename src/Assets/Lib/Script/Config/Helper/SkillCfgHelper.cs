/// <summary>
/// Skill lookup; GetTextureName returns the icon of the row with that id.
/// </summary>
public class SkillCfgHelper : BaseCfgHelper<SkillCfgHelper, SkillCfg>
{
    public SkillCfgHelper()
    {
    }

    public string GetTextureName(int id)
    {
        return GetCfg(id).icon;
    }
}
