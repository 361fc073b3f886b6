/*
 * Holds one compound row: its num counts and the target card's id and star. TargetCardCfg looks
 * the card up in CardCfgHelper on every read and does not cache the result.
 */
using System.Collections.Generic;



public class PcsCompoundCfg : ICfg
{
    public int id;

    public List<int> num;

    /// <summary>
    /// 目标卡片id
    /// </summary>
    public int targetCard;

    /// <summary>
    /// 目标卡片星级
    /// </summary>
    public int targetStar;

    public CardCfg TargetCardCfg
    {
        get { return CardCfgHelper.instance.GetCfg(targetCard); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
