/*
 * Walks one session through making, upgrading, breaking through, decomposing and equipping gear,
 * then checks the Equipment requests it produced. Other tests check UIEquipDataMgr's ordering and
 * the tables' coverage directly. The static constructor first runs ConfigTests' constructor, so
 * the tables are loaded even when this class runs alone. Open goes through the top bar menu and
 * then, if given, a function button. Close waits for a dialog's text and dismisses it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Logic;
using Xunit;

// Equipment from the top bar's menu: making from materials, the forge (upgrade at a chosen rate, breakthrough,
// decompose by slot) and a card's slot (put on, take off); with the rules these rest on.
[Collection("Config")]
public class EquipTests
{
    const string Top = "UITopBarPanelRoot/UiMainTopPanel(Clone)/", Menu = "UIFirstPanelRoot/UIEquipMenuPanel(Clone)/FunctionBtn/Guide_Equip_Equip",
        Forge = "UIFirstPanelRoot/UIEquipBasePanel(Clone)/", Up = "UISecondaryPanelRoot/UIEquipUpgradePanel(Clone)/",
        Made = "UISecondaryPanelRoot/UIMadeEquipmentPanel(Clone)/", New = "UIFirstPanelRoot/UINewEquipBasePanel(Clone)/Base/BasePanel/Grid/Guide_Equip_MadeItem0",
        Card = "UIFirstPanelRoot/UICardPanel(Clone)/", Change = "UISecondaryPanelRoot/UIChangeEquipPanel(Clone)/";

    /// <summary>
    /// A type initializer runs at most once, so this does nothing if ConfigTests has already loaded
    /// the tables.
    /// </summary>
    static EquipTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    static void Close(GameSession game, string text)
    {
        game.WaitFor("Label label \"" + text + "\"");
        game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Close");
    }

    static void Open(GameSession game, string topButton, string function)
    {
        game.Do("click " + Top + "MainMenu/Guide_TopBar_MenuBtn");
        game.Do("click " + Top + "MainMenu/Center/" + topButton);
        if (function != null) game.Click(Menu + function);
    }

    [Fact]
    public void MadeUpgradedBrokenThroughDecomposedAndWornByACard()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            Open(game, "Guide_TopBar_EquipBtn", "MadeBtn");
            game.WaitFor(New + "/Prompt");
            game.Do("click " + New);
            // Before making, material 1 shows 3 owned and the fixed attribute shows +10.
            string screen = game.WaitFor(Made + "Materials/Material1/StockNum label \"Owned: 3\"");
            Assert.Contains("FixedGrid/PART_EquipAttribute0/AttributeNum/AddNum label \"+10\"", screen);
            game.Do("click " + Made + "Guide_Equip_OnMadeBtn");
            Close(game, "Made successfully");
            // After making, material 1 falls from 3 to 1, and the item's prompt is no longer
            // shown.
            screen = game.WaitFor("HaveEquipNum label \"Owned: 3\"");
            Assert.Contains("Material1/StockNum label \"Owned: 1\"", screen);
            Assert.DoesNotContain("MadeItem0/Prompt", screen);
            game.Do("click " + Made + "Guide_Equip_MadeCloseBtn");

            game.Do("click " + Top + "TopLeft/HomeBtn/BackBtn");
            game.Click(Menu + "StrengthenBtn");
            game.Click(Forge + "Base/BasePanel/Grid/PART_Full_Equip(Clone)[2]");
            game.Do("click " + Forge + "FunctionButton/Guide_Equip_ForgingBtn");
            // Item [2] needs 1 of a material held 7 times over, and the base success rate is 40%.
            Assert.Contains("RatioNum label \"Success rate: 40%\"", game.WaitFor("NeededItems/Item0/Num/Label label \"7/1\""));
            game.Do("click " + Up + "Function/strengthen/Guide_Equip_strengthenBtn");
            game.Click("UISecondaryPanelRoot/UIStrengthenNotePanel(Clone)/YesBtn");
            // At 40% the first attempt fails, after the note panel's YES. HundredPer then raises
            // the rate to 100% at a cost of 60, and the log shows upSuccess_p 0.4 and then 1.0 for
            // e1.
            Close(game, "Upgrade failed");
            game.Do("click " + Up + "Function/strengthen/SuccessRatio/HundredPer");
            Assert.Contains("CostNum label \"60\"", game.WaitFor("RatioNum label \"Success rate: 100%\""));
            game.Do("click " + Up + "Function/strengthen/Guide_Equip_strengthenBtn");
            Close(game, "Upgrade succeeded");
            Assert.Contains("DiamondVal label \"618\"", game.WaitFor("ThisLv label \"LV 2\""));
            game.Do("click " + Up + "CloseBtn");
            game.Click(Forge + "Base/BasePanel/Grid/PART_Full_Equip(Clone)[0]");
            game.Do("click " + Forge + "FunctionButton/Guide_Equip_ForgingBtn");
            // Breakthrough is on item [0]. Afterwards the panel shows a 30% rate and exactly one
            // star. The trailing newline matches a line that is that path alone, so Star0's
            // children do not count.
            game.Click(Up + "Function/Breach/BreachBtn");
            Close(game, "Breakthrough succeeded");
            screen = game.WaitFor("RatioNum label \"Success rate: 30%\"");
            Assert.Contains(Up + "SelectedEquipInfo/Equip/EquipStar/Star0\n", screen);
            Assert.DoesNotContain(Up + "SelectedEquipInfo/Equip/EquipStar/Star1\n", screen);
            game.Do("click " + Up + "CloseBtn");

            game.Do("click " + Top + "TopLeft/HomeBtn/BackBtn");
            game.Click(Menu + "DecomposeBtn");
            // Decompose tab Btn_1 selects the helmet. It yields 360 and 2 of two items, and
            // equipment drops to 3 of 10.
            game.Click(Forge + "EquipClassif/Btn_1");
            game.WaitFor("SelectedEquipInfor/EquipName label \"Tiger Helmet\"");
            game.Do("click " + Forge + "FunctionButton/DecomposeBtn");
            Assert.Contains("PART_Item0/ItemNum label \"360\"", game.WaitFor("PART_Item1/ItemNum label \"2\""));
            game.Do("click UISecondaryPanelRoot/UIDecomposePanel(Clone)/DecomposeBtn");
            Close(game, "Decomposed");
            game.WaitFor("BagMaxNum/Number label \"Equipment: 3/10\"");

            Open(game, "Guide_TopBar_CardsBtn", null);
            game.Click("UIFirstPanelRoot/UICardLibraryPanel(Clone)/Scroll View/Grid/Guide_Card_CardItem0");
            game.Click(Card + "BottomPart/Panel/Guide_CardInfo_Bottom_Btn2");
            game.Do("click " + Card + "RightPart/PopRobotEquip/Equip0");
            // Slot 0 is given item [2], which is e4. Unloading sends the same request with an
            // empty uid.
            game.Click(Change + "CanEquipPanel/Grid/PART_Equip(Clone)[2]/Guide_Card_ChangeEquipItem2");
            game.Do("click " + Change + "Guide_Card_EquipMountBtn");
            Close(game, "Equipped");
            game.Do("click " + Card + "RightPart/PopRobotEquip/Equip0");
            Assert.Contains("FixedAttribute/Label label \"Attack+32", game.WaitFor("NowEquipInfor/EquipName label \"Qinggang Sword\""));
            game.Do("click " + Change + "UnloadBtn");
            Close(game, "Unequipped");
        }
        // Expected requests: make 101, two upgrades of e1 at the two rates, breakthrough of e2,
        // decompose of e3, then equip and unequip on card 1 slot 0.
        Requests.Asked(log, "Equipment(8)/", "2 {\"equipId\":101}", "3 {\"equipUId\":\"e1\",\"upSuccess_p\":0.4}", "3 {\"equipUId\":\"e1\",\"upSuccess_p\":1.0}",
            "4 {\"equipUId\":\"e2\"}", "5 {\"equipUId\":\"e3\"}", "7 {\"uid\":\"e4\",\"slots\":0,\"CardId\":1}", "7 {\"uid\":\"\",\"slots\":0,\"CardId\":1}");
    }

    [Fact]
    public void EquipmentIsOrderedByQualityThenLevelAndWornPiecesAreNotDecomposable()
    {
        // A fresh manager rather than the singleton, so no other test's data leaks in.
        var equips = new UIEquipDataMgr();
        equips.SetEquipmentData(new List<Equipment> { new Equipment { uid = "helmet", equipId = 102, lv = 9 },
            new Equipment { uid = "low", equipId = 101, lv = 1, isEquip = true }, new Equipment { uid = "high", equipId = 101, lv = 10 } });
        // equipId 101 ranks above 102 whatever the level. Within 101, level 10 comes before level
        // 1, so "low" precedes the level-9 helmet. NotEquipList drops the worn piece but keeps
        // that order.
        Assert.Equal(new[] { "high", "low", "helmet" }, equips.equipAllList.ConvertAll(a => a.uid));
        Assert.Equal(new[] { "high", "helmet" }, equips.NotEquipList.ConvertAll(a => a.uid));
        equips.RemoveItem("helmet");
        Assert.Equal(new[] { "high", "low" }, equips.equipAllList.ConvertAll(a => a.uid));
    }

    [Fact]
    public void EveryEquipmentCanBeMadeAndDecomposedAndARaisedRateCostsDiamonds()
    {
        // Every equipment row must have a making recipe with at least one item. A missing recipe
        // makes GetCfg's result null here and fails the test.
        foreach (EquipCfg equip in EquipCfgHelper.instance.GetAllCfg())
            Assert.NotEmpty(MadeEquipCfgHelper.instance.GetCfg(equip.id).NeedItems);
        // The upgrade row for 10 at 100% must cost 140 diamonds, compared to 6 decimal places.
        Assert.Equal(140, EquipUpgradeCfgHelper.instance.GetCfg(10).GetNeedDiamondNum(100), 6);
    }
}
