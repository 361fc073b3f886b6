/*
 * Shows a reward result as a grid of bag items: cards first, then items, then currencies. The data
 * is read from UIGetRewardMgr when the panel shows and cleared afterwards; slots are kept in
 * ItemList across shows, grown as needed with surplus ones hidden, and all are disposed when the
 * panel hides.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

// 采用了对象池技术 

public class UIGetRewardPanel : UIBasePanel
{
    UIGrid ItemGrid;
    public static Vector3 Left = new Vector3(-195, 0, 0);
    public static Vector3 center = new Vector3();

    UITweener[] allAnimation;

    List<UIBagItem> ItemList = new List<UIBagItem>();
    public UIEventListener.VoidDelegate OnGet;
    public UIEventListener.VoidDelegate OnClose;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        ItemGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "ItemCost/Grid");
        allAnimation = transform.GetComponentsInChildren<UITweener>();
    }

    protected override void OnShowPanel()
    {
        
        RewardResultVo data = UIGetRewardMgr.instance.WaitShowData;
        List<RewardMoney> moneys = data.rewardCfg.AllMoney;

        Array.ForEach(allAnimation, (a) =>
        {
            a.ResetToBeginning();
            a.PlayForward();
        });

        // With no cards, items or currencies the panel asks to be hidden and stops here.
        int ZongShu = data.cards.Count + data.items.Count + moneys.Count;
        if (ZongShu == 0)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.GetReward);
            OutLog.Log("UIGetRewardPanel:want show data is null.");
            return;
        }

        // Slots only grow: existing ones are reused and new ones are added until there is one per
        // reward.
        for (int i = ItemList.Count; i < ZongShu; i++)
        {
            ItemList.Add(BagItemUtil.GetBagItem(ItemGrid.gameObject));;
        }

        // ZongShu and Shang are reused as counts and running offsets; for 2 cards, 3 items and 1
        // currency, cards fill slots 0-1, items 2-4 and the currency slot 5.
        ZongShu = data.cards.Count;
        int Shang = data.items.Count;

        for (int i = 0; i < ZongShu; i++)
        {
            ItemList[i].UpdateCard(data.cards[i]);
        }

        for (int i = 0; i < Shang; i++)
        {
            ItemList[ZongShu + i].UpdateItem(data.items[i]);
        }

        Shang += ZongShu;
        ZongShu = moneys.Count;

        for (int i = 0; i < ZongShu; i++)
        {
            RewardMoney g = moneys[i];
            ItemList[i + Shang].UpdateItem((int)g.type, g.num);
        }

        Shang += ZongShu;
        ZongShu = ItemList.Count;

        // Slots left over from a larger earlier reward are hidden; with 8 slots and 6 rewards,
        // slots 6 and 7 go inactive.
        for (int i = Shang; i < ZongShu; i++)
        {
            ItemList[i].go.SetActive(false);
        }

        UIGetRewardMgr.instance.WaitShowData = null;
        ItemGrid.repositionNow = true;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GetBtn")).onClick = OnGet;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnHidePanel()
    {
        if (ItemList != null)
        {
            ItemList.ForEach ((item) =>
            {
                item.Dispose();
            });
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
