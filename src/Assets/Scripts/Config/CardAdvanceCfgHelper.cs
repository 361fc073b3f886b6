/*
 * Describes one card advancement step keyed by id: needItem lists the materials as ItemData pairs
 * of item id and count, alongside a coin cost and a level. The helper loads the CardAdvanceCfg
 * table when it is constructed.
 */
using System.Collections.Generic;

public class ItemData
{
    public int item;
    public int num;

    public ItemData()
    {
    }

    /// <summary>
    /// Sets both fields at once; for example, new ItemData(1001, 3) stands for three of item 1001.
    /// </summary>
    public ItemData(int item, int num)
    {
        this.item = item;
        this.num = num;
    }
}

// 卡牌升阶(CardAdvanceCfg)
public class CardAdvanceCfg : ICfg
{
    public int id;

    /// <summary>
    /// 材料
    /// </summary>

    public List<ItemData> needItem;
    /// <summary>
    /// 金币
    /// </summary>
    public int coin;
    /// <summary>
    /// 需求龙卡
    /// </summary>
    public int level;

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

public class CardAdvanceCfgHelper : BaseCfgHelper<CardAdvanceCfgHelper, CardAdvanceCfg>
{
    public CardAdvanceCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardAdvanceCfg);
    }
}
