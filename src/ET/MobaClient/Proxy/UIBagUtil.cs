/*
 * Static helpers that gate bag actions on current counts read from the UIBagDataMgr singleton.
 * CheckMoneyEnough and CheckItemEnough compare the held amount with the required one and, when it
 * is short, show a dialog before returning false, so a caller only has to test the result and
 * stop. The buy helpers post Open_View for the Mining_BuyBomb panel, passing the item id as panel
 * data. BuyClearCard also serves as the confirm callback of the clear-card shortage dialog.
 * GetBombNum and GetBorderName are plain lookups.
 */
using UIFramework;
using UnityEngine;

public class Bag2SaleNumVo
{
    public SendType type;
    public GoodsSVo goods;

    private int trash;
    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }

            if (trash != 0)
            {
                return trash;
            }

            return 0;
        }
    }
}

public class UIBagUtil
{
    private int trash;
    /// <summary>
    /// 检查 钱是否足够
    /// </summary>
    /// <param name="type"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool CheckMoneyEnough(MoneyType type, int num)
    {
        // The money type's enum value is used directly as the bag item id, so a currency is
        // counted like any other item. A held amount equal to num counts as enough.
        if (PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)type) < num)
        {
            switch (type)
            {
                case MoneyType.Gold:
                    UIDialog.Show("ui_Gold_NotEnough");
                    break;
                case MoneyType.Diamonds:
                    // Only the diamond shortage offers a choice: confirming posts Open_View for
                    // the Topup panel, and declining does nothing.
                    UIDialog.ShowTwoBtn("ui_Diamonds_NotEnough", "ui_yes", "ui_no",
                    () =>
                    {
                        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
                    }, null, 0);
                    break;
                case MoneyType.Medal:
                    UIDialog.Show("ui_Medal_NotEnough");
                    break;
                case MoneyType.Point:
                    UIDialog.Show("ui_Point_NotEnough");
                    break;
                case MoneyType.Power:
                    UIDialog.Show("ui_Power_NotEnough");
                    break;
                case MoneyType.SkillPoint:
                    UIDialog.Show("ui_SkillPoint_NotEnough");
                    break;
                case MoneyType.GuildPoint:
                    UIDialog.Show("ui_GuildPoint_NotEnough");
                    break;
                case MoneyType.FriendPoint:
                    UIDialog.Show("ui_FriendPoint_NotEnough");
                    break;
                case MoneyType.TrainPoint:
                    UIDialog.Show("ui_TrainPoint_NotEnough");
                    break;
                // Money types without a listed key show no dialog but still return false.
                default:
                    break;
            }
            return false;
        }
        return true;
    }


    public static bool CheckItemEnough(int itemID, int num)
    {
        bool isEnough = PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemID) >= num;
        if (!isEnough)
        {
            // The clear-card shortage dialog's confirm button runs BuyClearCard, so the player can
            // go straight to buying; any other item gets only the generic message.
            if (itemID == UIBagConst.ClearCard)
            {
                UIDialog.ShowTwoBtn("ui_Item_NotEnough_ClearCard", BuyClearCard, null);
            }
            else
            {
                UIDialog.Show("ui_Item_NotEnough");
            }

        }
        return isEnough;
    }

    internal static void BuyClearCard()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mining_BuyBomb,
            new PanelData(UIBagConst.ClearCard));
    }

    internal static void BuyAccSpead()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mining_BuyBomb,
            new PanelData(WorldRule.workshop_speed_up));
    }

    public static int GetBombNum()
    {
        return PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.BombID);
    }

    internal static string GetBorderName(bool isFragment)
    {
        // Returns the fragment frame name when isFragment is true, otherwise the normal frame
        // name.
        return isFragment ? "图标碎片底框" : "图标底框";
    }

    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }

            if (trash != 0)
            {
                return trash;
            }

            return 0;
        }
    }

}
