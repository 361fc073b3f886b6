/*
 * Seven-day sign-in tab of the operations panel. OnBindPanelElements must run before UpdateView,
 * because it creates the day grid, the bottom reward slots, the labels and the claim button
 * handler. UpdateView reads the shared sevenVo from UIOperateDataMgr each time. It fills the grid
 * with the unclaimed day rewards, colours or greys the claim button, parses the fixed reward list
 * from WorldRule into the slots, and sets the description and progress labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


/*
 * 7日签到
 */
public class UISevenSignView : UIOperateBaseView,IDispose
{
    
    /// <summary>
    /// Rows are UISevenItemData, one per id in sevenVo.hasNotGetReward.
    /// </summary>
    private LoopGrid<UISevenItem> sevenDayGrid;

    /// <summary>
    /// Slot widgets, paired by index with the parsed ItemData entries in RewardItem.
    /// </summary>
    private List<UIBagItem> RewardItems=new List<UIBagItem>();
    private List<ItemData> RewardItem=new List<ItemData>();
    private GameObject GetBtn;
    private UILabel Des;
    private UILabel jindu;

    public UISevenSignView(GameObject go,UIOperatePanel parent):base(go,parent)
    {
       
    }
    public override void OnBindPanelElements()
    {
        sevenDayGrid = new LoopGrid<UISevenItem>(GameObjectUtil.FindChild(this.go, "ContentPanel/Grid"), 
                                                        "UI_Operate/PART_7Sign", 
                                                        GameObjectUtil.FindChildComponent<UIScrollView>(this.go, "ContentPanel"),  null, null);
        sevenDayGrid.SetGridMessage(140, 140, 1);

        var Items = go.transform.Find("TotlePanel/3Grid");
        // Each child of 3Grid is looked up by name, so the children must be named Item0, Item1 and
        // so on up to childCount - 1.
        for(int i=0;i<Items.childCount;i++)
        {
            RewardItems.Add(new UIBagItem(Items.Find("Item" + i).gameObject));
        }
        GetBtn = GameObjectUtil.FindChild(this.go, "TotlePanel/GetBtn");
        Des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TotlePanel/Label");
        jindu = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TotlePanel/jinduLabel (1)");
        MyEventListener.Get(GetBtn).onClick = delegate(GameObject g) {
            // The request always passes 1, whatever state the button is drawn in.
            UIOperateRequest.GetSevenAticeReward(1);
        };
    }
    
    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
        List<object> l = new List<object>();
    
        // The list is rebuilt from scratch, so days claimed since the last update drop out of the
        // grid.
        for (int i = 0; i < PureSingleton<UIOperateDataMgr>.instance.sevenVo.hasNotGetReward.Count; i++)
        {
            l.Add(new UISevenItemData(PureSingleton<UIOperateDataMgr>.instance.sevenVo.hasNotGetReward[i]));
        }
        sevenDayGrid.ResetData(l, true);
        // Coloured only when exactly seven days are finished and the final reward has not been
        // claimed. For example, 6 finished days or an already claimed reward greys the button.
        if (PureSingleton<UIOperateDataMgr>.instance.sevenVo.currFinishDays == 7 && !PureSingleton<UIOperateDataMgr>.instance.sevenVo.isGetSevenReward)
        {
            ColorUtil.Colour(GetBtn);
        }
        else
        {
            ColorUtil.Gray(GetBtn,true);
        }

        // Cleared first so that repeated UpdateView calls do not append the same rewards again.
        RewardItem.Clear();
        // For example, "101_5|102_3" becomes ItemData(101, 5) and ItemData(102, 3).
        var tempArry = WorldRule.seven_day_reward.Split(new char[] { '|' });
        foreach (var item in tempArry)
        {
            var split = item.Split(new char[] { '_' });
            RewardItem.Add(new ItemData(int.Parse(split[0]), int.Parse(split[1])));
        }
        var itemcount = RewardItems.Count;
        // The loop is bounded by the slot count, so slots without a parsed reward are hidden and
        // parsed rewards beyond the last slot are not shown.
        for(int i = 0; i < itemcount; i++)
        {
            if (i < RewardItem.Count)
            {
                RewardItems[i].UpdateItem(RewardItem[i]);
            }
            else
            {
                RewardItems[i].go.SetActive(false);
            }
        }

        // The description text comes from the activity config with sort value 1.
        OperActivityCfg oCfg = BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(1);
        Des.text = oCfg.Content;
        jindu.text = Language.text("UI_7Sign_say", PureSingleton<UIOperateDataMgr>.instance.sevenVo.currFinishDays);

    }
    

    public override void HideView()
    {
        go.SetActive(false);
    }

    public void UpdateTask()
    {
        
    }

    public void Dispose()
    {
        if (RewardItems != null)
        {
            RewardItems.ForEach((item) =>
            {
                item.Dispose();
            });
        }
        
    }
}
