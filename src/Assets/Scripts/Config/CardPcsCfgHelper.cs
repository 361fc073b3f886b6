/*
 * Stores, per card type and star, the fragment counts needed to raise stars. Rows are keyed by
 * type and star rather than by id, and the helper loads CardPcsCfg when it is constructed.
 */
using System.Collections.Generic;

// 卡牌碎片(CardPcsCfg)
public class CardPcsCfg : ICfg
{
    public int id;

    /// <summary>
    /// 卡牌类型
    /// </summary>
    public ECardType type;

    /// <summary>
    /// 星级
    /// </summary>
    public int star;

    /// <summary>
    /// 升星所需碎片数
    /// </summary>
    public List<int> value;

    #region ICfg members

    public string GetKey()
    {
        // The type enum is written as its number; for example, type value 2 at star 3 gives the
        // key 2_3.
        return (((int)type) + "_" + star);
    }

    public void Init()
    {

    }

    #endregion
}

public class CardPcsCfgHelper : BaseCfgHelper<CardPcsCfgHelper, CardPcsCfg>
{
    public CardPcsCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardPcsCfg);
    }


}
