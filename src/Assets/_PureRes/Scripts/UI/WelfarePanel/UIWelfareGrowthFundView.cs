/*
 * Shows the growth-fund tab: a loop grid of per-level fund rewards and, depending on whether the
 * fund is bought, either a buy block or a server-wide reward progress block. UpdateView sorts all
 * fund configs, loads them into the grid, then calls UpdateJindu. UpdateJindu toggles the two
 * blocks and stores the current server-fund target in nowTotal. The server reward button reads
 * nowTotal, so it depends on UpdateJindu having set it. RefreshAll and RefreshItem repaint rows
 * already in the grid without sorting again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWelfareGrowthFundView : UIWelfareBaseView, IDispose
{
    /// <summary>
    /// Set only by UpdateJindu while the fund is bought. The server reward click reads its
    /// targetNum and id.
    /// </summary>
    ServerFundCfg nowTotal;
    GameObject BuyedFund;
    UIWelfareTotalRewardView totalReward;

    GameObject NonFund;
    LoopGrid<UIWelfareGrowthFundItem> fundGrid;

    public UIWelfareGrowthFundView(GameObject go, UIWelfarePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        BuyedFund = GameObjectUtil.FindChild(go, "BuyedFund");
        totalReward = new UIWelfareTotalRewardView(BuyedFund);

        NonFund = GameObjectUtil.FindChild(go, "NonFund");
        fundGrid = new LoopGrid<UIWelfareGrowthFundItem>(GameObjectUtil.FindChild(go, "ContentPanel/Grid"),
            "UI_Welfare/PART_GrowthFund", GameObjectUtil.FindChildComponent<UIScrollView>(go, "ContentPanel"));
        fundGrid.SetGridMessage(140, 140);

        MyEventListener.Get(GameObjectUtil.FindChild(go, "NonFund/BuyBtn")).onClick = g =>
        {
            // Once the fund is bought the buy button does nothing.
            if (PureSingleton<UIWelfareDataMgr>.instance.isBuyFund) return;
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.welfare_buy_fund_cost))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_welfare_GrowthFund_BuyTips", WorldRule.welfare_buy_fund_cost),
                    "ui_yes", "ui_no", UIWelfareRequest.BuyFund);
            }
        };

        MyEventListener.Get(GameObjectUtil.FindChild(go, "BuyedFund/GetBtn")).onClick = g =>
        {
            // A claim needs tatolBuyNum to reach the target; for example, 80 buyers against a
            // target of 100 shows the not-enough dialog.
            if (PureSingleton<UIWelfareDataMgr>.instance.tatolBuyNum < nowTotal.targetNum)
            {
                UIDialog.Show("ui_welfare_GrowthFund_PeopleNotEnough");
                return;
            }
            UIWelfareRequest.GetServerFundReward(nowTotal.id);
        };
    }

    public override void UpdateView()
    {
        go.SetActive(true);
        var allCfg = BaseCfgHelper<PersonFundCfgHelper, PersonFundCfg>.instance.GetAllCfg();
        // Rows are ordered as unclaimed rows the player's level already meets, then rows above the
        // level, then claimed rows, with lower needLv first in each group. At level 30 with needLv
        // 20, 40 and a claimed 10, the order is 20, 40, 10.
        allCfg.Sort((PersonFundCfg a, PersonFundCfg b) =>
        {
            var hasA = PureSingleton<UIWelfareDataMgr>.instance.hasGetList.Contains(a.id);
            var hasB = PureSingleton<UIWelfareDataMgr>.instance.hasGetList.Contains(b.id);
            if (hasA && hasB) return a.needLv - b.needLv;
            if (hasA) return 1;
            if (hasB) return -1;
            if ((PlayerData.playerVo.level >= a.needLv && PlayerData.playerVo.level >= b.needLv) || (PlayerData.playerVo.level < a.needLv && PlayerData.playerVo.level < b.needLv)) return a.needLv - b.needLv;
            if (PlayerData.playerVo.level >= a.needLv && PlayerData.playerVo.level < b.needLv) return -1;
            if (PlayerData.playerVo.level >= b.needLv && PlayerData.playerVo.level < a.needLv) return 1;
            return 0;
        });

        // The grid takes a list of objects, so the configs are copied into one in sorted order.
        var datas = new List<object>();
        allCfg.ForEach(a => datas.Add(a));
        fundGrid.ResetData(datas);

        UpdateJindu();
    }

    public override void HideView()
    {
        go.SetActive(false);
    }

    internal void UpdateJindu()
    {
        BuyedFund.SetActive(PureSingleton<UIWelfareDataMgr>.instance.isBuyFund);
        NonFund.SetActive(!PureSingleton<UIWelfareDataMgr>.instance.isBuyFund);

        if (PureSingleton<UIWelfareDataMgr>.instance.isBuyFund)
        {
            // The next server-fund id is the last entry of hasGetPersonList plus one, so a last
            // entry of 3 gives id 4. An empty list uses the first config.
            nowTotal = PureSingleton<UIWelfareDataMgr>.instance.hasGetPersonList.Count > 0 ?
                 BaseCfgHelper<ServerFundCfgHelper, ServerFundCfg>.instance.GetCfg(ListUtil.GetLast(PureSingleton<UIWelfareDataMgr>.instance.hasGetPersonList) + 1) :
                 BaseCfgHelper<ServerFundCfgHelper, ServerFundCfg>.instance.GetAllCfg()[0];

            // A null nowTotal calls the overload with no arguments instead of passing a reward and
            // target.
            if (nowTotal == null)
            {
                totalReward.UpdateJindu();
            }
            else
            {
                totalReward.UpdateJindu(nowTotal.Reward, PureSingleton<UIWelfareDataMgr>.instance.tatolBuyNum, nowTotal.targetNum);
            }
        }
    }

    public void RefreshAll()
    {
        fundGrid.itemList.ForEach(a => a.RefreshData());
    }

    /// <summary>
    /// Ids with no matching row in itemList are skipped.
    /// </summary>
    public void RefreshItem(int itemID)
    {
        var item = fundGrid.itemList.Find(a => a.curCfg.id == itemID);
        if (item != null)
        {
            item.RefreshData();
        }
    }

    public void Dispose()
    {
        if (totalReward != null)
            totalReward.Dispose();
        if (fundGrid != null)
            fundGrid.Dispose();
    }
}
