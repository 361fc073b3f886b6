/// <summary>
/// Display data for one bag item cell; each constructor fills a different subset of fields and
/// leaves the rest at their defaults. The sources are a held GoodsSVo, an ItemCfg with tip and
/// count flags, an id and count pair (also taken from ItemData), or a card id with star 1. Drop and
/// treasure-box configs become a card when cardId is nonzero, otherwise an item id and count.
/// </summary>
public class UIBagItemData
{
    public GoodsSVo goods;
    public ItemCfg ItemCfg;
    public bool isHaveTips;
    public bool alwayHaveNum;

    public int id;
    public int num;

    public int CardID;
    public int cardStar;

    public UIBagItemData()
    {
    }

    public UIBagItemData(GoodsSVo mGoodsSVo)
    {
        goods = mGoodsSVo;
    }

    public UIBagItemData(ItemCfg mItemCfg, bool isHaveTips = false, bool alwayHaveNum = false)
    {
        this.ItemCfg = mItemCfg;
        this.isHaveTips = isHaveTips;
        this.alwayHaveNum = alwayHaveNum;
    }

    public UIBagItemData(int id, int num)
    {
        this.id = id;
        this.num = num;
    }

    public UIBagItemData(ItemData data) : this(data.item, data.num)
    {
    }

    public UIBagItemData(int cardID)
    {
        CardID = cardID;
        cardStar = 1;
    }

    public UIBagItemData(DropOutCfg outCfg)
    {
        if (outCfg.cardId != 0)
        {
            CardID = outCfg.cardId;
            cardStar = outCfg.star;
        }
        else
        {
            id = outCfg.itemId;
            num = outCfg.number;
        }
    }

    public UIBagItemData(TreasureBoxCfg boxCfg)
    {
        if (boxCfg.cardId != 0)
        {
            CardID = boxCfg.cardId;
            cardStar = boxCfg.star;
        }
        else
        {
            id = boxCfg.itemId;
            num = boxCfg.number;
        }
    }
}
