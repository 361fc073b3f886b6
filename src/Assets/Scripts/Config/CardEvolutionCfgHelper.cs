/// <summary>
/// 卡牌进阶(CardEvolutionCfg)
/// </summary>
public class CardEvolutionCfg : ICfg
{
    public int id;

    /// <summary>
    /// 卡牌ID
    /// </summary>
    public int card;

    /// <summary>
    /// 卡牌星级
    /// </summary>
    public int star;

    /// <summary>
    /// 材料卡牌ID
    /// </summary>
    public int copyCard;

    /// <summary>
    /// 材料卡牌星级
    /// </summary>
    public int copyCardStar;

    /// <summary>
    /// 进化后的卡牌ID
    /// </summary>
    public int cardTarget;

    /// <summary>
    /// 进化后的卡牌星级
    /// </summary>
    public int starTarget;

    /// <summary>
    /// 金币消耗
    /// </summary>
    public int gold;
    /// <summary>
    /// 描述
    /// </summary>
    public string _description;
    /// <summary>
    /// Localized through Language.text on every read.
    /// </summary>
    public string description
    {
        get
        {
            return Language.text(_description);
        }
    }
    #region ICfg members

    /// <summary>
    /// Lookups go by row id; finding the row for a given card and star needs a search over all
    /// rows.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }

    #endregion
}

public class CardEvolutionCfgHelper : BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>
{
    public CardEvolutionCfgHelper()
    {
        AnalysisConfig(ConfigRule.CardEvolutionCfg);
    }
}
