/*
 * Takes one Player through the training camp. It checks what the zones, cards and items show,
 * opens the passed zone's chest, heals with a potion, sets the camp team, sweeps and resets, and
 * finally wins the next stage. All tests share the Player fixture's state, so each depends on the
 * ones before it, and the InOrder orderer sets their order.
 */
using Xunit;

[TestCaseOrderer("InOrder", "Game.Tests")]
public class TrainingCampTests : IClassFixture<Player>
{
    const string Camp = "UIFirstPanelRoot/UITrainingCampPanel(Clone)", Zone = Camp + "/Panel/Grid/Zone";
    const string Card = Camp + "/MyCardPanel/Grid/PART_CampCard", Reset = Camp + "/ResetLabel/ResetCount";
    readonly Player p;

    public TrainingCampTests(Player player) { p = player; }

    /// <summary>
    /// Opens the camp from the main city menu and returns the screen once the reset count shows.
    /// </summary>
    string OpenCamp()
    {
        p.Open("MenuCenter/Grid/Guide_Main_Training");
        return p.WaitFor(Reset);
    }

    [Fact]
    public void ZonesShowPassedStagesChestStatesAndCampItems()
    {
        string screen = OpenCamp();
        Assert.Contains(Zone + "0/Third/OpenState", screen);
        Assert.DoesNotContain(Zone + "1/First/OpenState", screen);
        Assert.Contains(Zone + "0/Chest/UnopenBtn", screen);
        Assert.Contains(Zone + "1/Chest/Locked", screen);
        Assert.Contains(Card + "1/HP/Label label \"400\"", screen);
        Assert.Contains("[1]/Normal/ItemNameLabel label \"Revival Pill\"", screen);
        Assert.DoesNotContain("PART_CampUseItem(Clone)[2]", screen);
    }

    [Fact]
    public void OnlyThePassedZonesChestOpens()
    {
        OpenCamp();
        // The locked zone 1 chest is clicked first, and only the request for zone 0's chest is
        // expected.
        p.Do(Zone + "1/Chest");
        p.Do(Zone + "0/Chest");
        p.Request("TRAINING_CAMP(19)/4 {\"trainIndex\":3}");
        p.CloseReward();
        Assert.Contains(Camp + "/TitlePanel/Label label \"Veteran Camp\"", p.WaitFor(Zone + "0/Chest/Open"));
    }

    [Fact]
    public void PotionHealsTheWoundedCardOnly()
    {
        OpenCamp();
        // Selecting the potion highlights card 1 but not card 0. Using it on card 1 sends cardId 2
        // and raises that card's HP from 400 to 800.
        p.Do(Camp + "/UseItemPanel/Grid/PART_CampUseItem(Clone)[0]");
        Assert.DoesNotContain(Card + "0/FX_xuanzhong", p.WaitFor(Card + "1/FX_xuanzhong"));
        p.Do(Card + "1");
        p.Request("TRAINING_CAMP(19)/6 {\"cardId\":2,\"itemId\":19001,\"num\":1}");
        p.WaitFor(Card + "1/HP/Label label \"800\"");
    }

    [Fact]
    public void BattleCardsAreSetInTheCampTeam()
    {
        OpenCamp();
        p.Do(Camp + "/ConfigureBtn");
        const string Team = "UIFirstPanelRoot/UIPresetTeamCampPanel(Clone)";
        p.WaitFor(Team + "/PART_Buttom/Guide_Fight_FightBtn/Label label \"Confirm\"");
        p.WaitFor("StateSp_1/Label label \"In battle\"");
        p.WaitFor(Team + "/PART_Buttom/MyRanks/RanksPanel/CardGrid/PART_Card[0]/HPnMP/HP/Label label \"500\"");
        p.Do(Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem4");
        p.WaitFor("StateSp_2/Label label \"In battle\"");
        p.Do(Team + "/PART_Buttom/Guide_Fight_FightBtn");
        // Only the start of the id list is matched, up to the first two ids.
        p.Request("TRAINING_CAMP(19)/2 {\"cardIds\":[1,2,");
        p.WaitFor(Reset);
    }

    [Fact]
    public void PassedStagesAreSweptAndTheCampResetOncePerDay()
    {
        OpenCamp();
        p.Do(Camp + "/FightBtn");
        p.Confirm("Sweep the stages you have already passed?");
        p.Request("TRAINING_CAMP(19)/7 {\"sweepIndex\":4}");
        p.CloseReward();
        // The reset costs 50 diamonds and is allowed once a day. The count reads 1/1 after it, and
        // a second try is refused.
        p.Do(Camp + "/ResetBtn");
        p.Confirm("Reset the training camp for 50 diamonds?");
        p.Request("TRAINING_CAMP(19)/5");
        p.WaitFor("label \"Training camp reset\"");
        p.Do(Player.Dialog + "/Dialog");
        p.WaitFor(Reset + " label \"1/1\"");
        p.Do(Camp + "/ResetBtn");
        p.WaitFor("label \"No resets left today\"");
        p.Do(Player.Dialog + "/Dialog");
    }

    [Fact]
    public void NextStagesFightIsWonByTheSetTeamWhichTheCampShowsAfter()
    {
        OpenCamp();
        p.Do(Camp + "/ConfigureBtn");
        const string Team = "UIFirstPanelRoot/UIPresetTeamCampPanel(Clone)", First = Team + "/PART_Buttom/MyRanks/RanksPanel/CardGrid/PART_Card[0]";
        // The first click empties the first slot, which shows as Not placed. The team sent
        // afterwards holds ids 4 and 101.
        p.Do(First);
        p.WaitFor("StateSp_1/Label label \"Not placed\"");
        p.Do(First);
        p.Do(Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem2");
        p.Do(Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem4");
        p.Do(Team + "/PART_Buttom/Guide_Fight_FightBtn");
        p.Request("TRAINING_CAMP(19)/2 {\"cardIds\":[4,101]}");
        p.Do(Camp + "/FightBtn");
        p.WaitFor(Player.Dialog + "/Grid/Btn_1");
        p.Do(Player.Dialog + "/Grid/Btn_1");
        p.Request("TRAINING_CAMP(19)/3 {\"index\":");
        // Keeps clicking the tile at 1,1 until the move for card 4 of group 1 is sent.
        BattleTests.ClickUntil(p.Game, BattleTests.OnTile(p.Game, "Quad(Clone)", "1,1"), () => BattleTests.Sent("{\"groupId\":1,\"cardId\":4,\"paths\""));
        BattleTests.Win(p.Game, "ID(104)", "\"cardId\":104,\"skillId\":9001,\"dhp\":600,");
        BattleTests.LeaveRecord(p.Game, "PART_Item(Clone)/ItemNum label \"300\"", () => p.Game.Screen().StartsWith("scene Main"));
        // Back in the camp, the win shows as zone 0's first stage passed, and the cards' HP and
        // level are updated.
        p.WaitFor(Zone + "0/First/OpenState");
        Assert.Contains(Card + "1/Level/Label label \"LV 2\"", p.WaitFor(Card + "0/HP/Label label \"820\""));
        Assert.DoesNotContain("Load Failed Prefabs/Cards", p.Game.Log);
    }
}
