/*
 * Extends the item table helper so that its Init override precomputes three filtered lists from
 * all rows: compoundable items sorted by id, card experience items, and minerals other than
 * drawings. IsCanSynItem scans the compoundable items' material lists. The name and icon lookups
 * return empty for unknown ids.
 */
using System;
using System.Collections.Generic;

public class ItemCfgHelper : BaseCfgHelper<ItemCfgHelper, ItemCfg>
{

    public List<ItemCfg> SynItemsList
    {
        get;
        private set;
    }

    public List<ItemCfg> CardExpCardList
    {
        get;
        private set;
    }

    public List<ItemCfg> MineralList
    {
        get;
        private set;
    }

    protected override void Init()
    {
        base.Init();
        SynItemsList = new List<ItemCfg>(instance.GetAllCfg().FindAll(a => a.canCompound == 1));
        // The subtraction comparison sorts ascending by id. For ids 30 and 12 it returns 18, so 12
        // comes first.
        SynItemsList.Sort((a, b) =>{ return a.id - b.id; });

        //经验卡
        CardExpCardList = new List<ItemCfg>(instance.GetAllCfg().FindAll(a => a.childType == EChildItemType.CardEXP));

        //矿石
        MineralList = new List<ItemCfg>(instance.GetAllCfg().FindAll(a => a.type == EItemType.Mineral && a.childType != EChildItemType.Drawing));

       
    }

    internal string GetTextureName(int id)
    {
        var itemCfg = GetCfg(id);
        return itemCfg == null ? string.Empty : itemCfg.icon;
    }

    internal string GetItemName(int id)
    {
        var itemCfg = GetCfg(id);
        return itemCfg == null ? string.Empty : itemCfg.name;
    }

    /// <summary>
    /// Returns true when the id appears as a material in any compoundable item's needItem list. It
    /// relies on Init having built SynItemsList.
    /// </summary>
    internal bool IsCanSynItem(int id)
    {
        var synItemsListCount = SynItemsList.Count;
        for (int i = 0; i < synItemsListCount; i++)
	    {
            var itemCfg = SynItemsList[i];
            var itemCount = itemCfg.needItem.Count;
            for (int j = 0; j < itemCount; j++ )
            {
                if (id == itemCfg.needItem[j].item)
                {
                    return true;
                }
            }
	    }
        return false;
    }

}
