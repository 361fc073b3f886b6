/*
 * Draws one day of the seven-day sign-in list. UISevenItemData carries only a SevenDayActivityCfg
 * id. UpdateItem loads that config and shows its name, a Num sprite named after the id, and its
 * rewards in the Item slots under Grid. The claim button is coloured only on the row whose id
 * equals PlayerData.playerVo.createDays and grayed on all the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UISevenItemData
{
    public int cfgID;
    public UISevenItemData(int cfgID)
    {
        this.cfgID = cfgID;
    }
}

public class UISevenItem : GridPartItem, IDispose
{
    UILabel SevenName;
    GameObject GetBtn;
    UILabel GetBtnLab;
    UISprite num;
    List<UIBagItem> RewardItems = new List<UIBagItem>();
    public UISevenItem()
    {

    }

    public UISevenItem(GameObject go)
    {
        OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        var temp = go.transform.Find("Grid");
        // Slots are found as Item0, Item1 and so on, one for each child of Grid.
        for (int i = 0; i < temp.childCount; i++)
        {
            RewardItems.Add(new UIBagItem(temp.Find("Item" + i).gameObject));
        }
        SevenName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "MissionName");
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");
        num = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "Num");
        MyEventListener.Get(GetBtn).onClick = g =>
        {
            UIOperateRequest.GetSevenAticeReward(0);
        };
    }

    public override void UpdateItem(object itemData)
    {
        // Any other type becomes null, and then data.cfgID throws.
        var data = itemData as UISevenItemData;
        UpdateItem(data.cfgID);
    }

    public void UpdateItem(int id)
    {
        var cfg = BaseCfgHelper<SevenDayActivityCfgHelper, SevenDayActivityCfg>.instance.GetCfg(id);
        SevenName.text = cfg.Name;
        // The sprite name is the id as text, so id 3 uses sprite "3".
        num.spriteName = cfg.id.ToString();
        // Slots beyond the reward count are hidden: with 4 slots and 2 rewards, slots 2 and 3 are
        // hidden.
        for (int i = RewardItems.Count, j = 0; j < i; j++)
        {
            if (j < cfg.RewardItem.Count)
            {
                RewardItems[j].UpdateItem(cfg.RewardItem[j]);
            }
            else
            {
                RewardItems[j].go.SetActive(false);
            }
        }
        if (id == PlayerData.playerVo.createDays)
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
        if (RewardItems != null)
        {
            RewardItems.ForEach(item => { item.Dispose(); });
        }
    }
}
