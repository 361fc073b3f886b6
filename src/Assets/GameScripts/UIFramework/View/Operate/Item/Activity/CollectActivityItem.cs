/*
 * Draws one row of the collect-activity list from a CollectActivityCfg: the name with the rewards
 * folded into its text, each required item with have and need progress, and a claim button
 * coloured when every requirement is met and grayed otherwise. Item counts come from UIBagDataMgr
 * at update time. Clicking the button sends a festival reward request for the row's activityId and
 * id.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectActivityItem : GridPartItem, IDispose
{

    private CollectActivityCfg mCfg;

    private UILabel name;

    private GameObject GetBtn;
    private GameObject jindu;
    private string text;

    bool isGet;

    private List<UIBagItem> NeedGoodsItems = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "MissionName");
        jindu = GameObjectUtil.FindChildGO(go.transform, "MissionNum");
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        // Expects children named Item0 up to ItemN-1 under 3Grid, one per child; a missing name
        // leaves Find null and the gameObject access throws.
        Transform itemsParent = go.transform.Find("3Grid");
        for (int i = 0; i < itemsParent.childCount; i++)
        {
            NeedGoodsItems.Add(new UIBagItem(itemsParent.Find("Item" + i).gameObject));
        }
        jindu.SetActive(false);
        MyEventListener.Get(GetBtn).onClick = (g) =>
        {
            // Reads mCfg when clicked, so the request uses the config from the latest UpdateItem.
            UIOperateRequest.GetFestivalativeReward(mCfg.activityId, mCfg.id);
        };
    }

    public override void UpdateItem(object itemData)
    {
        // The as-cast yields null for data of another type, which then throws when UpdateItem
        // reads cfg.RewardItem.
        CollectActivityCfg cfg = itemData as CollectActivityCfg;
        UpdateItem(cfg);
    }

    public void UpdateItem(CollectActivityCfg cfg)
    {
        mCfg = cfg;

        // Starts as claimable and any single shortfall below turns it off.
        isGet = true;//默认是领取状态

        text = string.Empty;

        for (int i = 0; i < cfg.RewardItem.Count; i++)
        {
            // Joins each count and item name with no separator; 2 of an item named A and 1 of one
            // named B give "2A1B", which is passed into the localized name.
            text = text + cfg.RewardItem[i].num + BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(cfg.RewardItem[i].item).name;
        }

        name.text = Language.text(cfg.name, text);

        for (int i = 0, max = NeedGoodsItems.Count; i < max; i++)
        {
            // Slots beyond the number of requirements are hidden.
            if (i < cfg.FinishTarget.Count)
            {
                NeedGoodsItems[i].UpdateItem(cfg.FinishTarget[i]);
                int hav = PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.FinishTarget[i].item);
                // Example: need 5, have 3 makes the row unclaimable and writes the progress with
                // the flag true; need 5, have 6 writes it with the flag false.
                if (hav < cfg.FinishTarget[i].num)
                {
                    isGet = false;
                    NeedGoodsItems[i].ItemNum.text = TextUtil.GetProgressText(hav, cfg.FinishTarget[i].num, true);
                }
                else
                {
                    NeedGoodsItems[i].ItemNum.text = TextUtil.GetProgressText(hav, cfg.FinishTarget[i].num, false);
                }
            }
            else
            {
                NeedGoodsItems[i].go.SetActive(false);
            }
        }

        if (isGet)
        {
            ColorUtil.Colour(GetBtn);
        }
        else
        {
            ColorUtil.Gray(GetBtn);
        }
    }

    public void Dispose()
    {
        // Each slot is disposed together with the row.
        if (NeedGoodsItems != null)
        {
            NeedGoodsItems.ForEach(item =>
            {
                item.Dispose();
            });
        }
    }

}
