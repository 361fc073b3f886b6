using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

// Team copy from the main city's button, through the host and the game-server stand-in.
public class TeamCopyTests
{
    const string List = "UIFirstPanelRoot/UITeamCopyPanel(Clone)/";
    const string Info = "UISecondaryPanelRoot/UITCopyInfoPanel(Clone)/";
    const string Room = "UISecondaryPanelRoot/UITCopyRoomPanel(Clone)/";
    const string Players = Room + "Instruction_guai/PlayerGrid/PART_TeamPlayer";
    const string Preset = "UISecondaryPanelRoot/UITCopyPresetPanel(Clone)/";

    static List<string> Requests()
    {
        var got = new List<string>();
        GameSession.Server.Log += line => { if (line.StartsWith("tcp <- ")) lock (got) got.Add(line.Substring(7)); };
        return got;
    }

    static bool Has(List<string> got, string line) { lock (got) return got.Contains(line); }

    static GameSession OpenCopy()
    {
        GameSession game = GameSession.MainCity();
        game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_TeamCopy");
        game.Click(List + "Panel/Anchor/Grid/PART_TeamCopy(Clone)[0]");
        return game;
    }

    static void ChangeCards(GameSession game)
    {
        game.Click(Room + "CreateRoomBtn");
        game.Click(Preset + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
        game.Do("click " + Preset + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem1");
        game.Do("click " + Preset + "PART_Buttom/Guide_Fight_FightBtn");
    }

    [Fact]
    public void BuyCouponsCreateARoomInviteKickChangeCardsAndStartTheFight()
    {
        List<string> got = Requests();
        using (GameSession game = OpenCopy())
        {
            string screen = game.WaitFor(Info + "CreateRoomBtn");
            Assert.Contains("Title/Label label \"Yellow Turban Altar\"", screen);
            Assert.Contains("limitLV label \"Opens at Lv 5\"", screen);
            game.Do("click " + Info + "CreateRoomBtn");
            game.WaitFor("label \"Not enough coupons\"");
            game.Do("click " + Info + "Closed");
            game.Do("click " + List + "RightPart/Ruchangquan/AddBtn");
            game.WaitFor("label \"Buy 5 coupons for 20 diamonds?\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            Assert.Contains("CouponsVal label \"5/20\"", game.WaitFor("Ruchangquan/NumLabel label \"[ff0000]5[-]/20\""));

            game.Do("click " + List + "Panel/Anchor/Grid/PART_TeamCopy(Clone)[0]");
            game.Click(Info + "CreateRoomBtn");
            screen = game.WaitFor(Players + "1/Ready");
            Assert.Contains(Players + "1/Player/PlayerName label \"Sun Quan\"", screen);
            Assert.Contains("Instruction_guai/Fight label \"1600\"", screen);
            game.Do("click " + Players + "2/InvitationBtn");
            game.WaitFor(Players + "2/Player/PlayerName label \"Liu Bei\"");
            game.Do("click " + Players + "2/ShotOffBtn");
            game.WaitFor(Players + "2/InvitationBtn");
            game.Do("click " + Players + "2/InvitationBtn");
            game.WaitFor(Players + "2/Player/PlayerName label \"Liu Bei\"");

            ChangeCards(game);
            Assert.Contains("JoinRoomBtn/Label label \"Start\"", game.WaitFor(Players + "0/CardGrid/PART_Card1"));
            game.Do("click " + Room + "JoinRoomBtn");
            for (int i = 0; i < 300 && !Has(got, "Battle(6)/6 {\"battleType\":12,\"group\":[],\"playerId\":0}"); i++) Thread.Sleep(100);
            lock (got)
            {
                Assert.Contains("TEAM_FUBEN(25)/9 {\"playerId\":20002}", got);
                Assert.Contains("TEAM_FUBEN(25)/5 {\"cards\":[1,2]}", got);
                Assert.Contains("Battle(6)/6 {\"battleType\":12,\"group\":[],\"playerId\":0}", got);
            }
        }
    }

    [Fact]
    public void JoinARoomReadyCancelAndLeave()
    {
        List<string> got = Requests();
        using (GameSession game = OpenCopy())
        {
            game.Click(Info + "JoinRoomBtn");
            string screen = game.WaitFor(Players + "1/Player/PlayerName label \"Cao Cao\"");
            Assert.Contains(Players + "0/Player/PlayerName label \"Sun Quan\"", screen);
            Assert.Contains("JoinRoomBtn/Label label \"Ready\"", screen);
            ChangeCards(game);
            game.WaitFor(Players + "1/CardGrid/PART_Card1");
            game.Do("click " + Room + "JoinRoomBtn");
            screen = game.WaitFor("JoinRoomBtn/Label label \"Cancel ready\"");
            Assert.Contains(Players + "1/Ready", screen);
            Assert.Contains(Players + "2/Player/PlayerName label \"Liu Bei\"", screen);
            game.Do("click " + Room + "JoinRoomBtn");
            screen = game.WaitFor("JoinRoomBtn/Label label \"Ready\"");
            Assert.Contains(Players + "2/InvitationBtn", screen);
            game.Do("click " + Room + "Closed");
            game.WaitFor("label \"Leave the room?\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor(Room, shown: false);
            lock (got) Assert.Contains("TEAM_FUBEN(25)/3 ", got);
        }
    }
}

// The opening hours the copy list and its items rest on, in the player's local time as the game reads it.
[Collection("Config")]
public class TeamCopyRuleTests
{
    static TeamCopyRuleTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    static List<int> OpenAt(DayOfWeek day, int hour)
    {
        var local = new DateTime(2026, 11, 29, hour, 30, 0, DateTimeKind.Local).AddDays((int)day);
        TimerManager.serviceTime = new DateTimeOffset(local).ToUnixTimeMilliseconds();
        var list = (List<TeamCopyCfg>)typeof(TeamCopyCfgHelper).GetMethod("GetNowCfg", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TeamCopyCfgHelper.instance, null);
        return list.ConvertAll(a => a.id);
    }

    [Fact]
    public void TheListShowsCopiesOpenNowOrOpeningNextDayAndDropsClosedOnes()
    {
        Assert.Equal(new[] { 1, 2 }, OpenAt(DayOfWeek.Monday, 10));
        Assert.Equal(new[] { 2 }, OpenAt(DayOfWeek.Monday, 11));
        Assert.Equal(new[] { 1 }, OpenAt(DayOfWeek.Sunday, 13));
        Assert.Empty(OpenAt(DayOfWeek.Wednesday, 13));
    }
}
