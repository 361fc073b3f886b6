/*
 * Stores the gold cost and same-card material counts for raising a card of one type and star. Rows
 * are keyed by type and star, so the id never enters the lookup key.
 */
using System.Collections.Generic;

// 卡牌升星(CardUpstarCfg)
public class CardUpstarCfg : ICfg
{
    public int id;

    /// <summary>
    /// 卡牌类型
    /// </summary>
    public ECardType type;

    /// <summary>
    /// 卡牌星级
    /// </summary>
    public int star;

    /// <summary>
    /// 金币消耗
    /// </summary>
    public int coin;

    /// <summary>
    /// 同卡升星材料消耗数量
    /// </summary>
    public List<int> num;

    #region ICfg members

    public string GetKey()
    {
        // The type enum is written as its number; for example, type value 1 at star 4 gives the
        // key 1_4.
        return (((int)type) + "_" + star);
    }

    public void Init()
    {

    }

    #endregion
}

public class CardUpstarCfgHelper : BaseCfgHelper<CardUpstarCfgHelper, CardUpstarCfg>
{
    public CardUpstarCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardUpstarCfg);
    }
}
