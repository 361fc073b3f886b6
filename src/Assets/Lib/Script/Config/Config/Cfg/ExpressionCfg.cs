/*
 * Chat expression entries keyed by id, each with an icon, a type and a language-key label. The
 * helper loads the table on first access and lists the entries of one type in file order.
 */
using System.Collections.Generic;

//表情
public class ExpressionCfg : ICfg
{
    public int id;
    public string icon;
    public ExpressionType chatType;
    public string chatLabel;

    public string ChatLabel
    {
        get { return Language.text(chatLabel); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class ExpressionCfgHelper : BaseCfgHelper<ExpressionCfgHelper, ExpressionCfg>
{
    public ExpressionCfgHelper()
    {
        AnalysisConfig(ConfigRule.ExpressionCfg);
    }

    public List<ExpressionCfg> GetByType(ExpressionType type)
    {
        // Scans every entry on each call and returns a new list.
        return cfgList.FindAll(a => a.chatType == type);
    }
}
