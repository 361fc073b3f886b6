/*
 * Draws one row of a cumulative activity: the name, a completion percentage or an enabled claim
 * button, and reward icons. LoopGrid in UICumulativeView creates the rows and feeds them
 * CumulativeActivityCfg objects. A claim sends the ids of the config last passed to UpdateItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UICumulativeItem : GridPartItem, IDispose
{
    internal CumulativeActivityCfg currCfg;
    UILabel name;
    UILabel jindu;
    GameObject GetBtn;
    List<UIBagItem> RewardItems = new List<UIBagItem>();
    public UICumulativeItem()
    {

    }

    public UICumulativeItem(GameObject go)
    {
        OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");
        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "MissionName");
        jindu = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "MissionNum");
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        // Reward slots are looked up as Item0, Item1 and so on, one for each child of 3Grid, so
        // the children must be named that way.
        var temp = go.transform.Find("3Grid");
        for (int i = 0; i < temp.childCount; i++)
        {
            RewardItems.Add(new UIBagItem(temp.Find("Item" + i).gameObject));
        }
        MyEventListener.Get(GetBtn).onClick = g =>
        {
            // currCfg is set only by UpdateItem, so the click relies on that having run for this
            // row.
            UIOperateRequest.GetCumulativeReward(currCfg.activityId, currCfg.id);
        };
    }

    public override void UpdateItem(object itemData)
    {
        var data = itemData as CumulativeActivityCfg;
        UpdateItem(data);
    }

    public void UpdateItem(CumulativeActivityCfg cfg)
    {
        currCfg = cfg;
        name.text = cfg.Name;
        if (PureSingleton<UIOperateDataMgr>.instance.cumulativeVo.currValue >= cfg.finishTarget)
        {
            ColorUtil.Colour(GetBtn);
            jindu.gameObject.SetActive(false);
        }
        else
        {
            ColorUtil.Gray(GetBtn);
            jindu.gameObject.SetActive(true);
            // The percentage uses integer maths: currValue 50 against finishTarget 120 gives 5000
            // / 120 = 41, shown as "41%".
            jindu.text = (PureSingleton<UIOperateDataMgr>.instance.cumulativeVo.currValue * 100 / cfg.finishTarget) + "%";
        }
        // With 3 slots and 2 rewards, slots 0 and 1 are filled and slot 2 is hidden.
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
    }

    public void Dispose()
    {
        if (RewardItems != null)
        {
            RewardItems.ForEach(item => { item.Dispose(); });
        }
    }
}
