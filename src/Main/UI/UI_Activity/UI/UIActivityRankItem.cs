/*
 * One rank-tier row in the reward view. The constructor binds a title label and one UIBagItem per
 * child of RewardGrid. UpdateItem fills those slots from a ScoreRankRewardCfg: the card first when
 * the config has one, then the parsed items, hiding the rest. The title covers the ranks from the
 * previous tier's id plus one up to this tier's id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UIFramework;

public class UIActivityRankItem : IDispose
{
    internal GameObject go;

    UILabel Title;

    List<UIBagItem> rewardList = new List<UIBagItem>();

    internal ScoreRankRewardCfg curCfg;

    public UIActivityRankItem(GameObject go)
    {
        this.Title = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        Transform gridTran = GameObjectUtil.FindChildTrans(go, "RewardGrid");
        for (int i = 0; i < gridTran.childCount; i++)
        {
            rewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(gridTran, "PART_Item" + i)));
        }
    }

    public void UpdateItem(ScoreRankRewardCfg cfg,int lastId = 0)
    {
        int startIndex = 0;
        // A non-zero cardId takes slot 0 and moves every item one slot along.
        if (cfg.cardId != 0)
        {
            rewardList[startIndex].UpdateCard(cfg.cardId,cfg.star);
            startIndex++;
        }
        List<ItemData> itemData = ItemDataUtil.ToItemList(cfg.itemStr);
        int length = itemData.Count;
        for (int i = 0; i < length; i++)
        {
            // Items that don't fit are dropped. For example, with 4 slots, a card and 5 items,
            // slot 0 gets the card and slots 1 to 3 get the first three items.
            if (startIndex + i >= rewardList.Count)
            {
                break;
            }
            rewardList[startIndex + i].UpdateItem(itemData[i]);
        }
        length = rewardList.Count;
        // Hiding starts right after the last filled slot. If that index is already past the slot
        // count, nothing is hidden.
        for (int i = itemData.Count + startIndex; i < length; i++)
        {
            rewardList[i].go.SetActive(false);
        }
        Title.text = UIActivityUtil.GetRankRewardTitle(lastId, cfg.id);
    }

    public void Dispose()
    {
        if (rewardList != null)
        {
            rewardList.ForEach((UIBagItem item) => { item.Dispose(); });
        }
    }
}
