/*
 * Holds one tip whose text key is also its row key; Tips passes it through Language.text.
 */
using UnityEngine;

public class TipsCfg : ICfg
{
    /// <summary>配置提示的编号</summary>
    public string tips;

    public string Tips
    {
        get { return Language.text(tips); }
    }

    public string GetKey()
    {
        return tips;
    }

    public void Init()
    {
    }
}
