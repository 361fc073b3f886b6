/*
 * Holds the player's bag as a singleton list of GoodsSVo and keeps it in step with server updates.
 * SetGoodsData replaces the whole list, while AddItem, ChangeNum and RemoveItem apply single-item
 * changes and then post MessageCenter events: Bag_List_Refresh for goods, the item id cast to
 * EMessage for currencies, and several red-point checks. Gold, diamond and skill-point amounts are
 * also mirrored into PlayerData.playerVo. Item lookups scan bagAllList by baseId, so most members
 * assume SetGoodsData has already run. GetListByType also overwrites bagLibliryList, which
 * GetBagLibliryIndex then searches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 背包的数据
/// </summary>
public class UIBagDataMgr : PureSingleton<UIBagDataMgr>
{
    private int trash;
    /// <summary>
    /// 玩家背包所有物品
    /// </summary>
    public List<GoodsSVo> bagAllList { get; private set; }
    /// <summary>
    /// 玩家背包库物品
    /// </summary>
    public List<GoodsSVo> bagLibliryList { get; private set; }

    /// <summary>
    /// 设置物品数据
    /// </summary>
    /// <param name="itemList"></param>
    public void SetGoodsData(List<GoodsSVo> itemList)
    {
        bagAllList = itemList;
        // A null list from the server becomes an empty one, so later lookups never hit a null
        // list.
        if (bagAllList == null)
        {
            bagAllList = new List<GoodsSVo>();
        }
        // Sorts in place by ascending baseId, which also reorders the caller's list because it is
        // kept by reference. For example, comparing 102 with 100 gives 2, so 100 comes first.
        bagAllList.Sort((a, b) => { return a.baseId - b.baseId; });

        // The library list is reset to empty and is refilled only by GetListByType.
        bagLibliryList = new List<GoodsSVo>();
    }

    /// <summary>
    /// 增加一个物品 他用来增加的变长物品
    /// </summary>
    /// <param name="bagVo"></param>
    public void AddItem(GoodsSVo bagVo)
    {
        // Appends the entry as it is. ChangeNum reaches here only after its lookup finds no entry
        // with this baseId, while the ADD_GOOD handler calls this directly.
        bagAllList.Add(bagVo);
        if (bagVo.Cfg.type == EItemType.Mineral)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
        }

        MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);
        // Money items update their PlayerData mirror and post their own id as a message. Other
        // items show the get-item popup with the amount and source, then refresh the bag list.
        if (bagVo.Cfg.type == EItemType.Money)
        {
            switch ((MoneyType)bagVo.baseId)
            {
                case MoneyType.Gold:
                    PlayerData.playerVo.gold = bagVo.goodsNum;
                    // The gold red-point recheck is deferred by one frame through the timer
                    // manager.
                    TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, CheckRedPoint);
                    break;
                case MoneyType.Diamonds:
                    PlayerData.playerVo.diamond = bagVo.goodsNum;
                    break;
                case MoneyType.SkillPoint:
                    PlayerData.playerVo.skillPoint = bagVo.goodsNum;
                    MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
                    break;
            }
            // Every money item, including types without a case above, posts its baseId cast to
            // EMessage, so currency ids double as message ids.
            MessageCenter.PostMessage((EMessage)bagVo.baseId);
        }
        else
        {
            UIGetItemMgr.ShowGetItem(bagVo.baseId, bagVo.goodsNum, bagVo.wayType);
            MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
        }
    }

    public void RemoveItem(int itemId, GameType.GetWayType type)
    {
        // Only the first entry with this id is removed. If there is none, Find returns null and
        // Remove leaves the list unchanged.
        var removeItem = bagAllList.Find(bagVo => { return bagVo.baseId == itemId; });
        bagAllList.Remove(removeItem);
        // Here ids below UniversalPieceID (10000) are treated as currency, whereas AddItem decides
        // by the config type. Removing a currency zeroes its PlayerData mirror, which matches
        // ChangeNum routing a new total of 0 here.
        if (itemId < UIBagConst.UniversalPieceID)//货币
        {
            switch ((MoneyType)itemId)
            {
                case MoneyType.Gold:
                    PlayerData.playerVo.gold = 0;
                    TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, CheckRedPoint);
                    break;
                case MoneyType.Diamonds:
                    PlayerData.playerVo.diamond = 0;
                    break;
                case MoneyType.SkillPoint:
                    PlayerData.playerVo.skillPoint = 0;
                    MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
                    break;
            }
            MessageCenter.PostMessage((EMessage)itemId);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
        }

        // The config is looked up by id, so this works even though the entry is already gone from
        // the list.
        if (ItemCfgHelper.instance.GetCfg(itemId).type == EItemType.Mineral)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
        }
    }

    public int GetBagLibliryIndex(GoodsSVo vo)
    {
        // Returns -1 when the item is not in the list last built by GetListByType.
        return bagLibliryList.FindIndex(bagVo => { return bagVo.baseId == vo.baseId; });
    }

    /// <summary>
    /// 根据物品类型获得物品库列表
    /// </summary>
    /// <param name="goodsType"></param>
    /// <returns></returns>
    public List<GoodsSVo> GetListByType(EUIGoodsType goodsType)
    {
        // Stores the filtered result as bagLibliryList before returning it. bagType is compared
        // with the goods type plus one, so EUIGoodsType value 0 matches bagType 1.
        return bagLibliryList = bagAllList.FindAll(goodsVo =>
        {
            return (int)goodsVo.Cfg.bagType == (int)goodsType + 1;
        });
    }

    /// <summary>
    /// 获得阵营物品列表
    /// </summary>
    /// <returns></returns>
    public List<GoodsSVo> GetCampList()
    {
        return bagAllList.FindAll(goodsVo =>
        {
            // Matches every child type in the inclusive enum range from Food_Brand to
            // Food_Brand_WangZhe.
            return goodsVo.Cfg.childType >= EChildItemType.Food_Brand && goodsVo.Cfg.childType <= EChildItemType.Food_Brand_WangZhe;
        });
    }

    /// <summary>
    /// 获的原材料物品列表
    /// </summary>
    /// <returns></returns>
    public List<GoodsSVo> GetRawMaterialList()
    {
        return bagAllList.FindAll(goodsVo =>
        {
            return goodsVo.Cfg.childType == EChildItemType.Food_RawMaterial;
        });
    }

    public GoodsSVo GetItemByCfgID(int id)
    {
        return bagAllList.Find(a => a.baseId == id);
    }

    public int GetItemNum(int id)
    {
        // A missing item counts as 0, so callers can compare amounts without a null check.
        if (GetItemByCfgID(id) == null)
        {
            return 0;
        }
        return GetItemByCfgID(id).goodsNum;
    }

    public void ChangeNum(int id, int num, GameType.GetWayType wayType)
    {
        // Guards against an update arriving before SetGoodsData has created the list; such an
        // update is logged and dropped.
        if (bagAllList == null)
        {
            OutLog.LogError("BagAllList is null------UIBagDataMgr.cs--line.103");
            return;
        }
        // Read before any change so that the popup can show only the gained amount.
        var oldNum = GetItemNum(id);
        // num is the new total, not a delta. A total of 0 removes the entry instead of keeping a
        // zero-count item.
        if (num == 0)
        {
            RemoveItem(id, wayType);
            return;
        }
        var vo = bagAllList.Find(a => a.baseId == id);
        // An unseen id creates a new entry and goes through AddItem, which posts its own messages
        // and shows the full num as gained.
        if (vo == null)
        {
            vo = new GoodsSVo();

            vo.baseId = id;
            vo.goodsNum = num;
            vo.wayType = wayType;
            AddItem(vo);
        }
        else
        {
            // The existing entry is updated in place, so lists returned earlier by the Find-based
            // methods see the new count.
            vo.goodsNum = num;

            MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);

            if (id == WorldRule.bless_yingling_1 || id == WorldRule.bless_yingling_2 || id ==WorldRule.bless_yingling_3)
            {
                MessageCenter.PostMessage(EMessage.Refresh_Bless_Num);
            }
            if (id < UIBagConst.UniversalPieceID)//货币
            {
                switch ((MoneyType)id)
                {
                    case MoneyType.Gold:
                        PlayerData.playerVo.gold = num;
                        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, CheckRedPoint);
                        break;
                    case MoneyType.Diamonds:
                        // Diamond gains that do not come from a charge order are reported to
                        // TDGAVirtualCurrency as rewards; for example, going from 50 to 80 reports
                        // 30, and decreases report nothing. The comparison must run before diamond
                        // is overwritten below.
                        if (wayType != GameType.GetWayType.CHARGEORDER)// TDGA 充值另作统计 ，此处排除
                        {
                            if (num > PlayerData.playerVo.diamond)
                            {
                                TDGAVirtualCurrency.OnReward(num - PlayerData.playerVo.diamond, "赠予");
                            }
                        }
                        PlayerData.playerVo.diamond = num;
                        break;
                    case MoneyType.SkillPoint:
                        // For example, going from 0 to 5 triggers the skill red-point recheck,
                        // while going from 5 to 7 does not.
                        if (num == 0 || PlayerData.playerVo.skillPoint == 0)
                        {
                            MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
                        }
                        PlayerData.playerVo.skillPoint = num;
                        break;
                }
                MessageCenter.PostMessage((EMessage)id);
            }
            else
            {
                if (ItemCfgHelper.instance.GetCfg(id).type == EItemType.Mineral)
                {
                    MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
                }
                // Only increases show the get-item notice, with the difference; for example, going
                // from 3 to 8 shows 5.
                if (num > oldNum)
                {
                    UIGetItemMgr.ShowGetItem(id, num - oldNum, wayType);
                }
                MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
            }
        }
    }

    /// <summary>
    /// 获得可兑换的数量
    /// </summary>
    /// <param name="sysList"></param>
    /// <returns></returns>
    public int GetCanSynthesisNum(ref List<ItemCfg> sysList)
    {
        var canSynList = new List<ItemCfg>();

        // Moves each config whose needed items are all held in sufficient amounts to the front of
        // sysList, and returns how many moved. Iterating backwards keeps indexes valid while
        // entries are removed.
        for (int i = sysList.Count - 1; i >= 0; i--)
        {
            ItemCfg cfg = sysList[i];
            bool isCanSyn = false;
            // isCanSyn is set only when the last requirement passes without a break, so a config
            // with an empty needItem list never qualifies.
            for (int j = 0; j < cfg.needItem.Count; j++)//循环所有需要物品
            {
                ItemData itemData = cfg.needItem[j];

                var vo = PureSingleton<UIBagDataMgr>.instance.bagAllList.Find(a => a.baseId == itemData.item);
                if (vo == null)
                {
                    break;
                }
                if (vo.goodsNum < itemData.num)
                {
                    break;
                }

                if (j == cfg.needItem.Count - 1)
                {
                    isCanSyn = true;
                }
            }
            if (isCanSyn)
            {
                canSynList.Add(cfg);
                sysList.Remove(cfg);
            }
        }

        // canSynList was filled from the back, so inserting each entry at index 0 restores their
        // original order. For example, A,B,C with A and C ready becomes A,C,B.
        for (int i = 0; i < canSynList.Count; i++)
        {
            sysList.Insert(0, canSynList[i]);
        }
        return canSynList.Count;
    }

    /// <summary>
    /// Counts the synthesizable configs in ItemCfgHelper.SynItemsList with the same rule as
    /// GetCanSynthesisNum, but without reordering the list.
    /// </summary>
    public int GetBagRedPoint()
    {
        int num = 0;

        var sysList = ItemCfgHelper.instance.SynItemsList;
        for (int i = 0, max = sysList.Count; i < max; i++)
        {
            ItemCfg cfg = sysList[i];
            for (int j = 0; j < cfg.needItem.Count; j++)//循环所有需要物品
            {
                ItemData itemData = cfg.needItem[j];

                var vo = PureSingleton<UIBagDataMgr>.instance.bagAllList.Find(a => a.baseId == itemData.item);
                if (vo == null)
                {
                    break;
                }
                if (vo.goodsNum < itemData.num)
                {
                    break;
                }

                if (j == cfg.needItem.Count - 1)
                {
                    num++;
                }
            }
        }
        return num;
    }

    internal List<GoodsSVo> GetJustSell()
    {
        return bagAllList.FindAll(a => a.Cfg.childType == EChildItemType.BeSell);
    }

    public bool ContainsItem(int itemID)
    {
        return !(GetItemByCfgID(itemID) == null);
    }

    /// <summary>
    /// Deferred callback after a gold change that posts the card evolution and skill red-point
    /// checks.
    /// </summary>
    private void CheckRedPoint()
    {
        MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
        MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
    }

    internal List<GoodsSVo> GetFood()
    {
        return bagAllList.FindAll(goodsVo =>
        {
            return goodsVo.Cfg.childType == EChildItemType.Food_Eatables ||
            goodsVo.Cfg.childType == EChildItemType.Food_Ingredients;
        });
    }
    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }

            if (trash != 0)
            {
                return trash;
            }

            return 0;
        }
    }

}
