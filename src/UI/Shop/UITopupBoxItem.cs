/*
 * Drives one treasure box widget in the top-up area. The constructor finds the price and countdown
 * labels and wires two clicks: one buys the box, the other opens the reward preview with the bound
 * config. UpdateItem must run before either click, because it sets InfoCfg and the price text. For
 * box id 1 on a prefab that has a FreeTime child, it computes the time left until the free open.
 * It then runs SetTimes once a second through the shared TimerManager until that time reaches zero
 * and the box shows as free.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// 充值专区宝箱
/// </summary>
public class UITopupBoxItem
{
    internal TreasureTypeCfg InfoCfg;
    private UILabel NumLabel;
    private UILabel FreeTime;

    private GameObject FreeTimeSprite;
    /// <summary>
    /// Remaining time until the free open, taken from TimerUtils.timeDifferenceInt and then only
    /// counted down locally, one unit per 1000 ms tick.
    /// </summary>
    private int diff;

    public UITopupBoxItem(GameObject go)
    {
        NumLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Price/NumLabel");
        Transform freetrans = GameObjectUtil.FindChildTrans(go, "FreeTime");
        // Only some box prefabs have a FreeTime child; without it FreeTime and FreeTimeSprite stay
        // null and UpdateItem skips the countdown branch.
        if (freetrans)
        {
            FreeTime = freetrans.GetComponent<UILabel>();
            FreeTimeSprite = GameObjectUtil.FindChild(go, "Sprite");
        }

        //购买宝箱
        MyEventListener.Get(go).onClick = (obj) =>
        {
            // 活动中只有vip6级开放
            if (InfoCfg.id == 6 && 0 != BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.VIPTreasure, true))
                return;

            // && binds tighter than ||, so the request is sent when box 1's free time has come, or
            // when the player has enough diamonds for any box. Box 1 at zero time left goes
            // through even with no diamonds.
            if (InfoCfg.id == 1 && TimerUtils.timeDifferenceInt(PlayerData.playerVo.nextFreeOpenTime) <= 0 ||
                UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, InfoCfg.costDiamonds))
            {
                UIShopRequest.BuyTreasure(InfoCfg.id);
            }
        };

        //预览宝箱
        MyEventListener.Get(GameObjectUtil.FindChild(go, "yulanBtn")).onClick =
            (obj) =>
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.RewardPreview,
                    new UIFramework.PanelData(InfoCfg));
            };
    }

    public void UpdateItem(TreasureTypeCfg cfg)
    {
        // Drops any countdown from an earlier binding, so rebinding never stacks two loops that
        // would each decrement diff every second.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTimes);

        InfoCfg = cfg;
        NumLabel.text = cfg.costDiamonds.ToString();
        if (FreeTime && cfg.id == 1)
        {
            diff = TimerUtils.timeDifferenceInt(PlayerData.playerVo.nextFreeOpenTime);
            if (diff <= 0)
            {
                NumLabel.text = Language.text("ui_shop_Free");
                FreeTime.gameObject.SetActive(false);
                FreeTimeSprite.SetActive(false);
            }
            else
            {
                FreeTime.gameObject.SetActive(true);
                FreeTimeSprite.SetActive(true);
                SetTimes();
                // The direct SetTimes call above already decrements diff once, so the first label
                // shows one unit less than the computed difference.
                TimerBaseManager<TimerManager>.instance.DoLoop(1000, SetTimes, false);
            }
        }
    }

    /// <summary>
    /// 免费抽取的剩余时间
    /// </summary>
    private void SetTimes()
    {
        // If the label object has been destroyed, the loop removes itself instead of writing to
        // it.
        if (!FreeTime)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTimes);
            return;
        }

        diff--;
        FreeTime.text = Language.text("ui_shop_freeCountDont", TimerUtils.toTimeString(diff));

        if (diff <= 0)
        {
            NumLabel.text = Language.text("ui_shop_Free");
            FreeTime.gameObject.SetActive(false);
            FreeTimeSprite.SetActive(false);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTimes);
        }
    }
}
