/*
 * Holds item-source rows, each pointing to a module and a description language key. The helper
 * parses the table in its constructor and returns every row that shares a group number.
 */
using System.Collections.Generic;

//物品获取途径
public class GotoCfg : ICfg
{
    public int id;
    public int group;
    public ModuleType module;
    public string des;

    public string Des()
    {
        return Language.text(des);
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class GotoCfgHelper : BaseCfgHelper<GotoCfgHelper, GotoCfg>
{
    public GotoCfgHelper()
    {
        AnalysisConfig(ConfigRule.GotoCfg);
    }

    public List<GotoCfg> GetGotoCfgList(int group)
    {
        return cfgList.FindAll(a => a.group == group);
    }
}
