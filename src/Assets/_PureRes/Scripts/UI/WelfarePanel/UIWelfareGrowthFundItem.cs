/*
 * Drives one row of the growth-fund list: the level the reward needs, the player's progress toward
 * it, the diamond amount and a claim button. UpdateItem stores the row's config in curCfg, which
 * RefreshData and the click handler both read. A click checks, in order, that the fund is bought,
 * that this reward isn't already claimed and that the level is high enough. Only then does it send
 * the claim request.
 */
using UnityEngine;

public class UIWelfareGrowthFundItem : GridPartItem, IDispose
{
    internal PersonFundCfg curCfg;

    UILabel MissionName;
    UILabel MissionNum;
    GameObject GetBtn;
    UILabel GetBtnLab;
    UILabel DiamondsNum;

    public UIWelfareGrowthFundItem()
    {
    }

    /// <summary>
    /// Binds straight to an existing object, with no parent panel.
    /// </summary>
    public UIWelfareGrowthFundItem(GameObject go)
    {
        this.OnBindItemElements(go, null);
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        // The inherited widget field points at the BJ child rather than the root object.
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        MissionName = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionName");
        MissionNum = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionNum");

        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");
        DiamondsNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Diamonds/Label");

        MyEventListener.Get(GetBtn).onClick = g =>
        {
            if (!PureSingleton<UIWelfareDataMgr>.instance.isBuyFund)
            {
                UIDialog.Show("ui_welfare_GrowthFund_NotBuy");
                return;
            }

            // A reward that was already claimed ignores the click without showing any dialog.
            if (PureSingleton<UIWelfareDataMgr>.instance.hasGetList.Contains(curCfg.id)) return;
            if (PlayerData.playerVo.level < curCfg.needLv)
            {
                UIDialog.Show("ui_welfare_GrowthFund_LvNotEnough");
                return;
            }
            UIWelfareRequest.GetPersonFundReward(curCfg.id);
        };
    }

    override public void UpdateItem(object itemData)
    {
        PersonFundCfg cfg = itemData as PersonFundCfg;
        UpdateItem(cfg);
    }

    public void UpdateItem(PersonFundCfg cfg)
    {
        curCfg = cfg;

        MissionName.text = Language.text("ui_welfare_GrowthFund_Condition", curCfg.needLv);
        MissionNum.text = TextUtil.GetProgressText(PlayerData.playerVo.level, curCfg.needLv);
        RefreshData();
    }

    internal void RefreshData()
    {
        MissionNum.text = TextUtil.GetProgressText(PlayerData.playerVo.level, curCfg.needLv);
        DiamondsNum.text = "x" + curCfg.rewardNum;

        // Claimed is checked before level, so a claimed row always shows the got label and stays
        // grey.
        if (PureSingleton<UIWelfareDataMgr>.instance.hasGetList.Contains(curCfg.id))
        {
            GetBtnLab.text = Language.text("ui_task_beGot");
            ColorUtil.Gray(GetBtn, true);
        }
        else if (PlayerData.playerVo.level < curCfg.needLv)
        {
            // A row whose needed level is above the player's shows the claim label but stays grey,
            // e.g. level 18 against needLv 20.
            GetBtnLab.text = Language.text("ui_Receive");
            ColorUtil.Gray(GetBtn, true);
        }
        else
        {
            ColorUtil.Colour(GetBtn);
            GetBtnLab.text = Language.text("ui_Receive");
        }
    }

    public void Dispose()
    {
    }
}
