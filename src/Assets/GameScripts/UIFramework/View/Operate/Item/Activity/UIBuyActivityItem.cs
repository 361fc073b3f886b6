/*
 * Draws one row of the festival buy list from a BuyActivityCfg: the name, the diamond cost and one
 * slot per reward item. The buy button first asks for confirmation showing the cost and name, and
 * only on confirm sends the festival reward request for the row's activityId and id.
 * UIBuyActivityView removes rows that are already bought before they reach here.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuyActivityItem : GridPartItem, IDispose
{

    private BuyActivityCfg mCfg;

    private UILabel name;

    private GameObject GetBtn;
    private UILabel num;

    private List<UIBagItem> RewardItems = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "BJ");

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "MissionName");
        num = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Dnum/Label");
        GetBtn = GameObjectUtil.FindChildGO(go.transform, "BuyBtn");
        Transform itemsParent = go.transform.Find("3Grid");
        // Same slot layout as the collect row: children Item0 to ItemN-1 under 3Grid, one
        // UIBagItem each.
        for (int i = 0; i < itemsParent.childCount; i++)
        {
            RewardItems.Add(new UIBagItem(itemsParent.Find("Item" + i).gameObject));
        }

        MyEventListener.Get(GetBtn).onClick = (g) =>
        {
            // Cancel does nothing; only the confirm callback sends the request, using the config
            // current at click time.
            UIDialog.ShowTwoBtn(Language.text("ui_shop_wantBuy", mCfg.costDiamonds, "UI_JJC_duanwei6", mCfg.Name), "ui_Confirm", "ui_Cancel",()=> {

                UIOperateRequest.GetFestivalativeReward(mCfg.activityId, mCfg.id);
            });
        };
    }

    public override void UpdateItem(object itemData)
    {
        BuyActivityCfg cfg = itemData as BuyActivityCfg;
        UpdateItem(cfg);
    }

    public void UpdateItem(BuyActivityCfg cfg)
    {
        mCfg = cfg;

        name.text = cfg.Name;
        num.text = cfg.costDiamonds.ToString();

        // Surplus slots are hidden when the config has fewer rewards than slots.
        for (int i = 0, max = RewardItems.Count; i < max; i++)
        {
            if (i < cfg.RewardItem.Count)
            {
                RewardItems[i].UpdateItem(cfg.RewardItem[i]);
            }
            else
            {
                RewardItems[i].go.SetActive(false);
            }
        }
    }

    public void Dispose()
    {

    }

}
