/*
 * One GameSession runs through the treasure box, the shop's sell, buy, refresh and tab steps,
 * buying gold, the VIP gift and a top-up. Each step waits for the screen value it should produce.
 * Requests.Listen gathers the requests, which are checked afterwards against the SHOP and Bag
 * modules. The gold rules are then called directly on UIBuyCoinUtil after Player writes a fresh
 * PlayerVo into the PlayerData singleton.
 */
using System.Runtime.CompilerServices;
using Xunit;

// The treasure draw and the shop from the main city (selling the loot, buying, refreshing, tabs), gold bought with
// diamonds up to the VIP's daily count, VIP gifts, and a top-up that the payment stand-in never pays; with their rules.
[Collection("Config")]
public class ShopTests
{
    /// <summary>
    /// Path prefixes for the main city's activity bar, the treasure panel, the draw texture, the
    /// shop, the gold purchase, the VIP panel and the shared dialog's confirm.
    /// </summary>
    const string City = "UIMainCityPanelRoot/UiMainCityPanel(Clone)/TopupActivityPanel/", Box = "UIFirstPanelRoot/UITreasurePanel(Clone)/",
        Draw = "UISecondaryPanelRoot/UITopupChoukaPanel(Clone)/Guild_Chouka_BJTexture", Shop = "UIFirstPanelRoot/UIShopPanel(Clone)/Animation/",
        Coin = "UISecondaryPanelRoot/UIBuyCoinPanel(Clone)/", Vip = "UIFirstPanelRoot/UIVipPanel(Clone)/", Yes = "UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0";

    static ShopTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    [Fact]
    public void TreasureLootIsSoldTheShopBuysAndRefreshesGoldIsBoughtToTheVipCountAndTopUpStaysUnpaid()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            game.Do("click " + City + "Guild_Main_GetCard");
            game.WaitFor("Baoxiang0/Price/NumLabel label \"Free\"");
            game.Do("click " + Box + "Baoxiang/Panel/Grid/Baoxiang0");
            // Opening the free box leaves one draw, and drawing takes it to 0.
            game.WaitFor("ResidualNum/Label label \"1\"");
            game.Do("click " + Draw);
            game.WaitFor("ResidualNum/Label label \"0\"");
            game.Do("click " + Draw);
            // After the second click, the box costs 30 and shows a countdown from 23:59 to its
            // next free draw.
            Assert.Contains("Baoxiang0/Price/NumLabel label \"30\"", game.WaitFor("Baoxiang0/FreeTime label \"Free in 23:59"));
            game.Do("click " + Box + "Guide_TAS_CloseBtn");

            game.Click(City + "StoreBtn");
            // The store opens on the loot for sale: two of the item, worth 300 gold.
            Assert.Contains("PriceGolds/Label label \"300\"", game.WaitFor("UIShopSellGoodsPanel(Clone)/ItemCost/Grid/PART_Item(Clone)/ItemNum label \"2\""));
            game.Do("click UISecondaryPanelRoot/UIShopSellGoodsPanel(Clone)/GetBtn");
            // Selling sends item 14001 × 2 to the Bag module, and gold then reads 12645.
            game.WaitFor("GoldVal label \"12645\"");
            game.Do("click " + Shop + "Panel/Grid/PART_Goods(Clone)[0]");
            game.WaitFor("on EXP Potionx5?\"");
            game.Do("click " + Yes);
            // Confirming buys the first goods, leaving 658 diamonds and showing its SaleEnd mark.
            Assert.Contains("DiamondVal label \"658\"", game.WaitFor(Shop + "Panel/Grid/PART_Goods(Clone)[0]/SaleEnd"));
            game.Do("click " + Shop + "RefreshBtn");
            game.Click(Yes);
            // The refresh also needs confirmation; afterwards the first goods is Dark Crystal at
            // 40.
            Assert.Contains("CostCurrency/Num label \"40\"", game.WaitFor("PART_Goods(Clone)[0]/Name/Label label \"Dark Crystal\""));
            game.Do("click " + Shop + "ShopTap/Btn_1");
            game.WaitFor("PART_Goods(Clone)[0]/Price/zuan sprite 图标-战术硬币");
            game.Do("click " + Shop + "Panel/Grid/PART_Goods(Clone)[0]");
            // Buying in the second tab without medals brings up the not-enough-medals dialog,
            // which is closed without buying.
            game.WaitFor("Label label \"Not enough medals\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Close");

            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/Gold/AddGold");
            game.WaitFor("CanBuyNum label \"5/5\"");
            game.Do("click " + Coin + "CanBuy/Buy1Btn");
            // The first buy is cheaper and later ones cost 40, so the ten-buy button offers only
            // the 4 buys left, at 4 × 40 = 160 diamonds.
            Assert.Contains("CanBuy/BuyItem/zuanshi/Label label \"40\"", game.WaitFor("CanBuyNum label \"4/5\""));
            game.Do("click " + Coin + "CanBuy/Buy10Btn");
            game.WaitFor("label \"Spend 160 diamonds to buy gold 4 times?\"");
            game.Do("click " + Yes);
            // The ten-buy sends buyNum 4 and uses up the daily count, showing a critical x2.
            Assert.Contains("baoji label \"[ffd700]Critical x2[-]\"", game.WaitFor("CanBuyNum label \"0/5\""));
            game.Do("click " + Coin + "OverBuyTime/VipBtn");
            game.WaitFor("VIPExp/EXPNum label \"100/300\"");
            game.Do("click " + Vip + "VIPPackage/BuyBtn");
            game.Click(Yes);
            game.WaitFor("BuyBtn/Label label \"Bought\"");
            game.Do("click " + Vip + "RightBtn");
            // The VIP 2 page's gift button sends nothing: SHOP command 5 must appear only once in
            // the log.
            game.WaitFor("Vipnum label \"VIP 2 privileges\"");
            game.Do("click " + Vip + "VIPPackage/BuyBtn");

            game.Do("click " + Vip + "TopUpBtn");
            game.Click("UISecondaryPanelRoot/UITopupPanel(Clone)/Zuanshi/Panel/Grid/TopUp(Clone)[0]");
            game.WaitFor("UITopupPanel(Clone)/Zuanshi/Panel/Grid/TopUp(Clone)[0]/Name/Label label \"60 Diamonds\"");
            // The top-up is reported as order 1, unpaid.
            game.WaitForLog("[SDK] order 1 not paid");
        }
        Requests.Asked(log, "SHOP(14)/", "4 {\"tresureType\":1}", "1 {\"shopType\":3,\"index\":0}", "3 {\"shopType\":3}", "2 {\"shopType\":1}",
            "7 {\"buyNum\":4}", "5 {\"giftId\":1}");
        Requests.Once(log, "SHOP(14)/5 ");
        Requests.Asked(log, "Bag(5)/", "5 {\"sellGoods\":[{\"itemId\":14001,\"count\":2}]}");
    }

    /// <summary>
    /// Writes a fresh PlayerVo at level 5 with the given VIP level and gold-buy count, so each case
    /// starts from just these values.
    /// </summary>
    static void Player(int vipLevel, int buyGoldCount) =>
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { level = 5, vipLevel = vipLevel, buyGoldCount = buyGoldCount });

    [Fact]
    public void GoldCountsDownFromTheVipDailyCountAndCostsMoreAfterTheFirstBuy()
    {
        Player(1, 0);
        // VIP 1 allows 5: with none bought the count reads 5/5, and the next buy costs 20.
        Assert.Equal("5/5", UIBuyCoinUtil.GetBuyNum());
        Assert.Equal(20, UIBuyCoinUtil.BuyCost());
        Player(1, 3);
        // With 3 bought, 2 of 5 remain, and each further buy costs 40.
        Assert.Equal("2/5", UIBuyCoinUtil.GetBuyNum());
        Assert.Equal(40, UIBuyCoinUtil.BuyCost());
        Player(0, 0);
        // VIP 0 allows 3.
        Assert.Equal("3/3", UIBuyCoinUtil.GetBuyNum());
    }
}
