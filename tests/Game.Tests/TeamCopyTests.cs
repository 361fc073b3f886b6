/*
 * Plays team copies through a GameSession started at the main city, checking both the screens and
 * the requests sent to the server. As host, the player buys coupons, fills and changes seats,
 * starts the fight and wins it. As guest, the player joins, readies, cancels and leaves. A second
 * class calls a private helper directly to see which copies are listed at a given weekday and
 * hour.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

// Team copy from the main city's button, through the host and the game-server stand-in.
public class TeamCopyTests
{
    const string List = "UIFirstPanelRoot/UITeamCopyPanel(Clone)/", Info = "UISecondaryPanelRoot/UITCopyInfoPanel(Clone)/";
    const string Room = "UISecondaryPanelRoot/UITCopyRoomPanel(Clone)/", Seat = Room + "Instruction_guai/PlayerGrid/PART_TeamPlayer";
    const string P = "UISecondaryPanelRoot/UITCopyPresetPanel(Clone)/", Name = "/Player/PlayerName label ";

    /// <summary>
    /// Opens the first copy's info panel from the main city. The caller owns the returned session
    /// and must dispose it.
    /// </summary>
    static GameSession OpenCopy()
    {
        GameSession game = GameSession.MainCity();
        game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_TeamCopy");
        game.Click(List + "Panel/Anchor/Grid/PART_TeamCopy(Clone)[0]");
        return game;
    }

    /// <summary>
    /// Changes the deck at the given seat: picks the first two library cards, confirms, then waits
    /// until that seat's second card slot appears.
    /// </summary>
    static void ChangeCards(GameSession game, int seat)
    {
        game.Click(Room + "CreateRoomBtn");
        game.Click(P + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
        game.Do("click " + P + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem1");
        game.Do("click " + P + "PART_Buttom/Guide_Fight_FightBtn");
        game.WaitFor(Seat + seat + "/CardGrid/PART_Card1");
    }

    [Fact]
    public void BuyCouponsCreateARoomInviteKickChangeCardsAndWinTheFight()
    {
        List<string> got = Requests.Listen();
        using (GameSession game = OpenCopy())
        {
            game.Click(Info + "CreateRoomBtn");
            game.WaitFor("label \"Not enough coupons\"");
            game.Do("click " + Info + "Closed");
            // Without coupons the room cannot be created, so five are bought before trying again.
            // The count then shows 5 of 20, with the 5 in red.
            game.Do("click " + List + "RightPart/Ruchangquan/AddBtn");
            game.WaitFor("label \"Buy 5 coupons for 20 diamonds?\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            Assert.Contains("CouponsVal label \"5/20\"", game.WaitFor("NumLabel label \"[ff0000]5[-]/20\""));

            game.Do("click " + List + "Panel/Anchor/Grid/PART_TeamCopy(Clone)[0]");
            game.Click(Info + "CreateRoomBtn");
            Assert.Contains(Seat + "1" + Name + "\"Sun Quan\"", game.WaitFor(Seat + "1/Ready"));
            // Inviting fills seat 2, and kicking puts another player in it. Each step is checked
            // by the name shown in that seat.
            game.Do("click " + Seat + "2/InvitationBtn");
            game.WaitFor(Seat + "2" + Name + "\"Liu Bei\"");
            game.Do("click " + Seat + "2/ShotOffBtn");
            game.WaitFor(Seat + "2" + Name + "\"Zhang Fei\"");
            ChangeCards(game, 0);
            Assert.Contains("JoinRoomBtn/Label label \"Start\"", game.Screen());
            game.Do("click " + Room + "JoinRoomBtn");
            // Starting sends a battle request. Has takes the shared TEAM_FUBEN prefix once, then
            // each request's tail, one of which carries the chosen cards.
            Requests.WaitFor(got, "Battle(6)/6 {\"battleType\":12,\"group\":[],\"playerId\":0}");
            Requests.Has(got, "TEAM_FUBEN(25)/", "9 {\"playerId\":20002}", "5 {\"cards\":[1,3]}");
            game.WaitFor("ID(3)_组(1) at 1,2");
            BattleTests.Win(game, "ID(71)", "\"cardId\":71,\"skillId\":9001,\"dhp\":3000,");
            // The fight is won and the record closed. The 800 reward must show before the main
            // city returns.
            BattleTests.LeaveRecord(game, "PART_Item(Clone)/ItemNum label \"800\"", () => game.Screen().Contains("UiMainCityPanel(Clone)/BottomBar"));
        }
    }

    [Fact]
    public void JoinARoomReadyCancelAndLeave()
    {
        List<string> got = Requests.Listen();
        using (GameSession game = OpenCopy())
        {
            // Joining puts this player in seat 1 next to the host in seat 0, and the button reads
            // Ready instead of Start.
            game.Click(Info + "JoinRoomBtn");
            string screen = game.WaitFor(Seat + "1" + Name + "\"Cao Cao\"");
            Assert.Contains(Seat + "0" + Name + "\"Sun Quan\"", screen);
            Assert.Contains("JoinRoomBtn/Label label \"Ready\"", screen);
            ChangeCards(game, 1);
            game.Do("click " + Room + "JoinRoomBtn");
            screen = game.WaitFor("JoinRoomBtn/Label label \"Cancel ready\"");
            Assert.Contains(Seat + "1/Ready", screen);
            Assert.Contains(Seat + "2" + Name + "\"Liu Bei\"", screen);
            // Cancelling the ready state also empties seat 2 again, which shows as its invitation
            // button.
            game.Do("click " + Room + "JoinRoomBtn");
            Assert.Contains(Seat + "2/InvitationBtn", game.WaitFor("JoinRoomBtn/Label label \"Ready\""));
            game.Do("click " + Room + "Closed");
            game.WaitFor("label \"Leave the room?\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor(Room, shown: false);
            Requests.Has(got, "TEAM_FUBEN(25)/", "3 ");
        }
    }
}

// Which copies the list shows (one opens each day), in the local time the game reads the server time in.
[Collection("Config")]
public class TeamCopyRuleTests
{
    /// <summary>
    /// Runs ConfigTests' static constructor first, so its tables are loaded before GetNowCfg reads
    /// them.
    /// </summary>
    static TeamCopyRuleTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    /// <summary>
    /// Sets the server time to half past the given hour on the given weekday, in local time. It
    /// then calls the private GetNowCfg through reflection and returns the listed copy ids. The
    /// base day is a Sunday and DayOfWeek counts Sunday as 0, so adding the enum's number lands on
    /// the requested weekday.
    /// </summary>
    static List<int> ListedAt(DayOfWeek day, int hour)
    {
        var local = new DateTime(2026, 11, 29, hour, 30, 0, DateTimeKind.Local).AddDays((int)day);
        TimerManager.serviceTime = new DateTimeOffset(local).ToUnixTimeMilliseconds();
        var list = typeof(TeamCopyCfgHelper).GetMethod("GetNowCfg", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TeamCopyCfgHelper.instance, null);
        return ((List<TeamCopyCfg>)list).ConvertAll(a => a.id);
    }

    [Fact]
    public void TodaysAndTomorrowsCopiesAreListedTodaysFirst()
    {
        // Ids follow the weekday, with Sunday as 1. Monday lists 2 then 3, and late Saturday lists
        // 7, then wraps to Sunday's 1.
        Assert.Equal(new[] { 2, 3 }, ListedAt(DayOfWeek.Monday, 10));
        Assert.Equal(new[] { 7, 1 }, ListedAt(DayOfWeek.Saturday, 23));
        Assert.Equal(new[] { 1, 2 }, ListedAt(DayOfWeek.Sunday, 10));
    }
}
