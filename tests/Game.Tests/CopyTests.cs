/*
 * Tests the campaign map and the activity copies with two players who are kept for the whole
 * class. InOrder runs the tests in source order so that state carries from step to step and the
 * fights come last. Player wraps a main-city session and a request log started right after it, and
 * offers the shared steps Open, Confirm and CloseReward. CopyTests uses Player for the main map
 * and SecondPlayer for the activity copies. The static Fight picks a card and presses fight on the
 * preset team panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>Runs a class's tests in the order they are written: they share a session and its fight comes last.</summary>
public class InOrder : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
    {
        // Sorts by the method's metadata token. Within one class these tokens rise in the order
        // the methods are declared.
        return cases.OrderBy(c => c.TestMethod.Method.ToRuntimeMethod().MetadataToken);
    }
}

/// <summary>A player in the main city for a class's tests, and the requests the stand-in gets from then on.</summary>
public class Player : IDisposable
{
    public const string Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)", Reward = "UISecondaryPanelRoot/UIGetRewardPanel(Clone)";
    public readonly GameSession Game;
    readonly List<string> requests;

    public Player() : this("tester") { }

    /// <summary>
    /// The session is made before Listen, so this log leaves out login requests and holds only what
    /// the tests cause.
    /// </summary>
    protected Player(string user)
    {
        Game = GameSession.MainCity(user);
        requests = Requests.Listen();
    }

    /// <summary>
    /// Waits on this player's own log, so the two fixtures' requests do not mix.
    /// </summary>
    public void Request(string text) { Requests.WaitFor(requests, text); }

    /// <summary>Home to the main city, then a click on one of its buttons.</summary>
    public void Open(string button)
    {
        // Presses home only when the bottom bar is not on screen, so Open works both from the city
        // and from inside a panel.
        if (!Game.Screen().Contains("UiMainCityPanel(Clone)/BottomBar"))
            Game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
        Game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/" + button);
    }

    public void Do(string path) { Game.Do("click " + path); }

    public string WaitFor(string text) { return Game.WaitFor(text); }

    public void Confirm(string question)
    {
        WaitFor("label \"" + question + "\"");
        // Btn_0 is the dialog's confirm button.
        Do(Dialog + "/Grid/Btn_0");
    }

    public string CloseReward()
    {
        string screen = WaitFor(Reward + "/CloseBtn");
        Do(Reward + "/CloseBtn");
        // Waits until the reward panel is gone so the next click does not land on it. The returned
        // screen is the one taken while the rewards were shown.
        Game.WaitFor(Reward, shown: false);
        return screen;
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}

/// <summary>A second player, for a class with two ways into a fight.</summary>
public class SecondPlayer : Player { }

/// <summary>
/// The orderer is named by type and assembly, "InOrder" in "Game.Tests".
/// </summary>
[TestCaseOrderer("InOrder", "Game.Tests")]
public class CopyTests : IClassFixture<Player>, IClassFixture<SecondPlayer>
{
    const string Copy = "UIFirstPanelRoot/UICopyPanel(Clone)", Branch = Copy + "/Branch/Panel/Grid/Guide_Copy_Branch";
    readonly Player p, a;

    /// <summary>
    /// xUnit makes each fixture once per class and hands the same instance to every test.
    /// SecondPlayer is a distinct type, so it gets its own session.
    /// </summary>
    public CopyTests(Player player, SecondPlayer second)
    {
        p = player;
        a = second;
    }

    string OpenCopy()
    {
        p.Open("MenuLeft/Guide_Main_CopyBtn");
        // Returns the screen once branch 1's name is drawn, so callers can assert on the map
        // straight away.
        return p.WaitFor(Branch + "1/LevelName label \"Three Heroes against Lu Bu\"");
    }

    [Fact]
    public void MapShowsTheNextStageItsBranchesAndStars()
    {
        string screen = OpenCopy();
        Assert.Contains("Guide_Copy_Thread/OpenLv label \"Recommended power: 100\"", screen);
        Assert.Contains("StarAndBaox/StarLabel label \"3/9\"", screen);
        Assert.Contains(Branch + "0/chongzhiBtn", screen);
        Assert.Contains(Branch + "1/StarGrid/Hardstar2", screen);
        Assert.Contains(Copy + "/ClearCard/Label label \"5\"", screen);
        p.Do(Copy + "/Guide_Copy_Thread");
    }

    [Fact]
    public void MapPansByDraggingWithinItsEdges()
    {
        OpenCopy();
        System.Threading.Thread.Sleep(500);
        // A drag of -3000,-3000 stops at the edge, -1780,-1080. Dragging back 300,100 then lands
        // exactly 300,100 from there, at -1480,-980, so the clamp works from the clamped point.
        Assert.EndsWith(" to -1780,-1080", p.Game.Do("drag " + Copy + "/MapAndEnter/SroryMap -3000 -3000"));
        Assert.EndsWith(" to -1480,-980", p.Game.Do("drag " + Copy + "/MapAndEnter/SroryMap 300 100"));
    }

    [Fact]
    public void IntroListsTheStageRewards()
    {
        OpenCopy();
        p.Do(Copy + "/Guide_Copy_Thread/ShowBtn");
        string screen = p.WaitFor("VictoryAward/PART_MoneyItem(Clone)[0]/Num label \"1000\"");
        Assert.Contains("DropGrid/PART_Item(Clone)/ItemNum label \"2\"", screen);
        p.Do("UISecondaryPanelRoot/UICopyIntorPanel(Clone)/CloseBtn");
    }

    [Fact]
    public void StarChestOpensOnlyWithEnoughStars()
    {
        OpenCopy();
        // With 3 of 9 stars, chest 2 is refused and its dialog must be closed. Chest 1 opens and
        // sends rewardIndex 1.
        p.Do(Copy + "/StarAndBaox/baoxiang2");
        p.WaitFor("label \"Not enough stars to open this chest\"");
        p.Do(Player.Dialog + "/Dialog");
        p.Do(Copy + "/StarAndBaox/baoxiang1");
        p.Request("Copy(7)/5 {\"rewardIndex\":1}");
        Assert.Contains("ItemNum label \"1000\"", p.CloseReward());
        p.WaitFor(Copy + "/StarAndBaox/baoxiang1/Selected");
    }

    [Fact]
    public void BranchTypeIsChosenAndAStageSwept()
    {
        OpenCopy();
        p.Do(Copy + "/Branch/Title/Switch/SwitchBtn");
        p.Game.Click(Copy + "/Branch/Title/PanSclectZhang/Panel/Grid/PART_Xuanzhixian(Clone)");
        // The branch-type picker has to close before the sweep button can be clicked. The sweep
        // then names level 102.
        p.Game.WaitFor("PanSclectZhang", shown: false);
        p.Do(Branch + "1/saodanBtn");
        p.Request("Copy(7)/3 {\"levelId\":102}");
        Assert.Contains("ItemNum label \"1\"", p.CloseReward());
    }

    [Fact]
    public void FinishedStageIsResetAndAttemptsBought()
    {
        OpenCopy();
        p.Do(Branch + "0/chongzhiBtn");
        p.Confirm("Reset this stage for 20 diamonds?");
        // Resetting names copy 101 after the diamond confirm. Buying attempts sends request 6 with
        // no body.
        p.Request("Copy(7)/7 {\"fubenId\":101}");
        p.WaitFor(Branch + "0/saodanBtn");
        p.Do(Copy + "/Branch/Title/BuyCSBtn");
        p.Confirm("Buy more attempts for 20 diamonds?");
        p.Request("Copy(7)/6");
    }

    [Fact]
    public void ActivityCopyBuysAnAttemptWhenNoneAreLeft()
    {
        a.Open("MenuCenter/Grid/Guide_Main_TrainCopy");
        // The second player starts with 0 attempts left, and one purchase of bigFubenType 2 raises
        // the count to 1.
        a.WaitFor("LestTimes label \"Attempts left: 0\"");
        a.Do("UIFirstPanelRoot/UICopyActivityPanel(Clone)/LestTimes/AddTimes");
        a.Confirm("Buy 1 attempt for 20 diamonds?");
        a.Request("ACTIVITY_FUBEN(23)/3 {\"bigFubenType\":2}");
        a.WaitFor("LestTimes label \"Attempts left: 1\"");
    }

    [Fact]
    public void ActivityCopyDifficultyLeadsToItsFightWhoseWinTakesAnAttempt()
    {
        a.Open("MenuCenter/Grid/Guide_Main_AssociationCopy");
        // Entry [1] carries a weikaifang child and entry [0] is the one entered.
        Assert.Contains("[1]/weikaifang", a.WaitFor("CopyNameLabel label \"Yellow Turban Remnants\""));
        a.Do("UIFirstPanelRoot/UICopyActivityPanel(Clone)/Panel/Anchor/Grid/PART_CopyActivity(Clone)[0]");
        const string Level = "UISecondaryPanelRoot/UIChooseDifficultyPanel(Clone)/Panel/Grid/PART_DifficultySelect";
        a.WaitFor(Level + "1/Unlock/Label label \"Opens at Lv.30\"");
        a.Do(Level + "0");
        Fight(a, null);
        a.Request("ACTIVITY_FUBEN(23)/2 {\"levelId\":1}");
        // Only the leading part of the body is given: battle type 11 and a group starting with
        // card 1.
        a.Request("Battle(6)/6 {\"battleType\":11,\"group\":[1]");
        BattleTests.Win(a.Game, "ID(61)", "\"cardId\":61,\"skillId\":9001,\"dhp\":300,");
        BattleTests.LeaveRecord(a.Game, "PART_Item(Clone)[1]/ItemNum label \"500\"", () => a.Game.Screen().Contains("LestTimes label \"Attempts left: 1\""));
    }

    [Fact]
    public void MainStageIsEnteredWithAPresetTeam()
    {
        OpenCopy();
        const string Library = "UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/";
        p.Do(Copy + "/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
        p.Game.Click(Library + "CategoryPanel/Btn3");
        // Category Btn3 hides card item 1. After leaving and entering again, the screen shows Btn1
        // selected and the item back, so the category is not kept.
        p.Game.WaitFor(Library + "Scroll View/Grid/Guide_Card_CardItem1", shown: false);
        p.Do("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/BackBtn");
        p.Game.Click(Copy + "/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
        Assert.Contains(Library + "CategoryPanel/Btn1/Selected", p.Game.WaitFor(Library + "Scroll View/Grid/Guide_Card_CardItem1"));
        p.Request("Copy(7)/2 {\"levelId\":2,\"type\":1,\"isSweep\":false}");
        // The player's power of 0 is below the recommended 100, so Fight has to answer the warning
        // before the battle request.
        Fight(p, "Your power 0 is below the recommended 100. Fight anyway?");
        p.Request("Battle(6)/6 {\"battleType\":1,\"group\":[");
    }

    /// <summary>
    /// Clicks card 0 into the team, waits for its "In battle" state, then presses fight. A null
    /// question means no confirmation dialog is expected.
    /// </summary>
    static void Fight(Player p, string question)
    {
        const string Team = "UIFirstPanelRoot/UIPresetTeamPanel(Clone)";
        p.Game.Click(Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
        p.WaitFor("StateSp_0/Label label \"In battle\"");
        p.Do(Team + "/PART_Buttom/Guide_Fight_FightBtn");
        if (question != null) p.Confirm(question);
    }
}
