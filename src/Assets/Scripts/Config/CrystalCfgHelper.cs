/*
 * Lists, per id, the random attribute types a rune opens up, loaded from the Crystal table; a
 * RuneType overload maps rune types onto those ids.
 */
using System.Collections.Generic;

public class CrystalCfg : ICfg
{
    public int id;

    /// <summary>
    /// 精灵等级向上开放的随机属性
    /// </summary>
    public List<EChildItemType> limitType;

    #region ICfg members

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }

    #endregion
}

public class CrystalCfgHelper : BaseCfgHelper<CrystalCfgHelper, CrystalCfg>
{
    public CrystalCfgHelper()
    {
        AnalysisConfig(ConfigRule.Crystal);
    }

    /// <param name="type"> 随机ABC D 类型</param>
	public CrystalCfg GetCfg(RuneType type)
	{
        // Row keys start at 1, so RuneType value 0 reads row 1 and value 1 reads row 2.
        return GetCfg((int)type + 1);
	}
}
