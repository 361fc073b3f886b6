/*
 * Each test drives the bag of the one shared CardBagWorld session through Select, then clicks,
 * reads the screen text and compares the request recorded after a mark.
 */
using Xunit;

// Bag: from the top bar's menu to the bag, its tabs, an item's details and jumps, selling, using and synthesis.
[Collection("CardBag")]
public class BagTests
{
    /// <summary>
    /// Grid is the path of one item slot without its index; an index in brackets is appended, as in
    /// Grid + "[0]".
    /// </summary>
    const string Bag = "UIFirstPanelRoot/UIBagPanel(Clone)", Grid = Bag + "/Content/PropsList/DragPanel/Grid/PART_Item(Clone)";
    const string Storage = Bag + "/ItemStoragePanel", Sale = "UISecondaryPanelRoot/UISaleNumView(Clone)";
    /// <summary>
    /// The world comes from the CardBag collection, so its game session, and everything earlier
    /// tests did to it, is shared by every class in that collection.
    /// </summary>
    readonly CardBagWorld w;
    readonly GameSession game;

    public BagTests(CardBagWorld world)
    {
        w = world;
        game = world.Game;
    }

    /// <summary>Opens the bag on a tab (0 props, 1 pieces, 2 crystals, 3 food) or on synthesis, and selects the item of that name.</summary>
    void Select(int tab, string name, bool synthesis = false)
    {
        w.Open("Guide_TopBar_BagBtn");
        // Toggle3 switches between storage and synthesis. It is clicked only when its Selected
        // state differs from the mode wanted, so a bag already in that mode is left as it is.
        if (game.WaitFor(Bag + "/Content/Toggle3").Contains("Toggle3/Selected") != synthesis) game.Do("click " + Bag + "/Content/Toggle3");
        // Storage tabs run from Btn_0 to Btn_3; synthesis has no tab to pick.
        if (!synthesis) game.Do("click " + Bag + "/Content/ThreePanels/StorageTab/Btn_" + tab);
        string shown = (synthesis ? "EquipmentName" : "ItemName") + " label \"" + name + "\"";
        // Slots 0 to 11 are clicked in turn, with the screen checked before each click, stopping
        // once the label shows. For Peach Bun the label is ItemName label "Peach Bun"; in
        // synthesis it is an EquipmentName label. An item beyond slot 11 is never clicked.
        for (int i = 0; i < 12 && !game.Screen().Contains(shown); i++) game.Do("click " + Grid + "[" + i + "]");
        game.WaitFor(shown);
    }

    [Fact]
    public void TabsSortItemsByType()
    {
        Select(3, "Peach Bun");
        Assert.Contains(Storage + "/Panel/PropsDescription label \"A sweet treat heroes love\"", game.Screen());
        game.Do("click " + Bag + "/Content/ThreePanels/StorageTab/Btn_1");
        // The pieces tab shows Universal Piece, with the piece-frame sprite in slot 0, and nothing
        // from the food tab.
        Assert.Contains(Grid + "[0] sprite 图标碎片底框", game.WaitFor("ItemName label \"Universal Piece\""));
        Assert.DoesNotContain("Peach Bun", game.Screen());
        Select(0, "Zhao Yun fragment");
        // A fragment in the props tab offers no Use button.
        Assert.DoesNotContain(Storage + "/BtnUse", game.Screen());
    }

    [Fact]
    public void SellSomeOfAnItem()
    {
        Select(0, "Old Coin");
        game.Do("click " + Storage + "/BtnSale");
        // The sale view opens with 1 of 7 chosen.
        game.WaitFor("ThisNum label \"1/7\"");
        int mark = w.Mark();
        game.Do("click " + Sale + "/ConfirmBtn");
        // Selling one Old Coin names item 55602 with count 1, after which gold reads 12395.
        Assert.Equal("Bag(5)/5 {\"sellGoods\":[{\"itemId\":55602,\"count\":1}]}", w.Sent(mark, "Bag(5)/5"));
        game.WaitFor("GoldVal label \"12395\"");
        game.WaitFor("UISaleNumView", shown: false);
    }

    [Fact]
    public void UseAnItem()
    {
        Select(3, "Stamina Bun");
        game.Do("click " + Storage + "/BtnUse");
        int mark = w.Mark();
        game.Click(Sale + "/ConfirmBtn");
        Assert.Equal("Bag(5)/4 {\"itemId\":55502,\"count\":1}", w.Sent(mark, "Bag(5)/4"));
        game.WaitFor("UISaleNumView", shown: false);
        Select(3, "Stamina Bun");
        // After one is used, Stamina Bun shows a count of 2 when the bag is opened again.
        Assert.Contains(Storage + "/ItemNum label \"2\"", game.Screen());
    }

    [Fact]
    public void SynthesisTurnsShardsIntoARune()
    {
        // Opens synthesis rather than storage and finds Jade Rune by its EquipmentName label.
        Select(0, "Jade Rune", true);
        int mark = w.Mark();
        game.Do("click " + Bag + "/ItemSynthesisPanel/SynthesisBtn");
        // The request names target goods 55401, one to make. The success dialog comes with
        // EquipmentNum at 3 and is then dismissed.
        Assert.Equal("Bag(5)/6 {\"targetGoodsId\":55401,\"targetNum\":1}", w.Sent(mark, "Bag(5)/6"));
        Assert.Contains("EquipmentNum label \"3\"", game.WaitFor("Label label \"Synthesis successful\""));
        game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Dialog");
    }

    [Fact]
    public void DetailsOfANeededItemJumpToWhereItComesFrom()
    {
        Select(0, "Cao Cao Piece", true);
        // Holding the first needed item's slot opens its details, here Universal Piece, and lists
        // where it comes from.
        game.Do("hold " + Bag + "/ItemSynthesisPanel/EquipmentNeed/Eneed0 3");
        const string Details = "UIDialogPanelRoot/UIBagItemDetailsPanel(Clone)";
        game.WaitFor(Details + "/Panel/ItemLabel label \"Universal Piece: Changes into any hero's piece\"");
        Assert.Contains("Position0/Label label \"Hero pieces\"", game.Screen());
        // Jumping from Position0 opens the card library on TapBtn2 and closes the details.
        game.Do("click " + Details + "/ActivePositions/Position0/BtnJump");
        game.WaitFor("UICardLibraryPanel(Clone)/TapSelect/Guide_Card_TapBtn2/Selected");
        game.WaitFor("UIBagItemDetailsPanel", shown: false);
    }

    [Fact]
    public void WhereToGetJumpsOpenSuperEvolutionAndTheFlashSale()
    {
        Select(0, "Dragon Scale");
        // Position2 leads to super evolution for Guan Yu, whose 2-star condition shows in red.
        // Confirming still sends transfer 5002, and the server answers that the conditions are not
        // met.
        game.Do("click " + Storage + "/ActivePositions/Position2/BtnJump");
        const string Evolution = "UISecondaryPanelRoot/UICardEvolutionPanel(Clone)";
        game.WaitFor("Cond1 label \"[ff0000]Guan Yu at 2 stars (Green)\"");
        int mark = w.Mark();
        game.Do("click " + Evolution + "/ConfirmBtn");
        Assert.Equal("Card(4)/5 {\"transferId\":5002}", w.Sent(mark, "Card(4)/5"));
        game.WaitFor("The evolution conditions are not met");
        game.Do("click " + Evolution + "/CloseBtn");
        Select(0, "Dragon Scale");
        // Position1 leads to the flash sale, recognised by its des1Label text.
        game.Do("click " + Storage + "/ActivePositions/Position1/BtnJump");
        game.WaitFor("des1Label label \"Today only: a 3-star Zhuge Liang, with diamonds and gold\"");
        game.Do("click UISecondaryPanelRoot/UIActivityDiscountPanel(Clone)/ClosedBtn");
        game.WaitFor("UIActivityDiscountPanel(Clone)", shown: false);
    }
}
