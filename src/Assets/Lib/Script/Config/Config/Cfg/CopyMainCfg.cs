/*
 * Main-line stage entries that add a language-key title, skip and force fields and player start
 * positions to the shared stage config. The helper loads the table on first access.
 */
using System.Collections.Generic;

//主线副本
public class CopyMainCfg : CopyBaseCfg
{
    public string _titleDes;
    public bool CanSkip;
    public int NeedForce;
    public List<int> playerStart;

    public string titleDes
    {
        get { return Language.text(_titleDes); }
    }

    public string Title
    {
        // Example: chapter 2 and section 5 give "2-5".
        get { return chapter + "-" + section; }
    }
}

public class CopyMainCfgHelper : BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>
{
    public CopyMainCfgHelper()
    {
        AnalysisConfig(ConfigRule.CopyMainCfg);
    }

    public CopyBaseCfg GetBaseCfg(int levelId)
    {
        return GetCfg(levelId);
    }
}
