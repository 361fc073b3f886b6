using Xunit;

// The otherworld journey (miracle) from the main city: the count push, the team it needs (both its cards fielded), search, escape and its cool-down, rules, the fight with the boss found won and back.
public class MiracleTests
{
    const string Battle = "UIFirstPanelRoot/UIMiracleBattlePanel(Clone)";
    const string Finded = "UISecondaryPanelRoot/UIMiracleFindedPanel(Clone)";
    const string Team = "UIFirstPanelRoot/UIPresetTeamPanel(Clone)";

    [Fact]
    public void BossesAreSearchedEscapedWaitedForAndFoughtToTheEnd()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Miracle");
            string screen = game.WaitFor("Marther/Number label \"7/10\"");
            Assert.Contains("FirstBlood/Tittt/PlayerName label \"Zhang Fei\"", screen);
            Assert.Contains("KillMaxNum/Grid/PART_Item0/ItemNum label \"2000\"", screen);

            game.Do("click " + Battle + "/RuleBtn");
            game.Click("UISecondaryPanelRoot/UIMiracleRulePanel(Clone)/ClosedBtn");
            // Searching before a team is set only shows the 1-to-5 heroes message; the team is
            // then built from cards 0 and 3.
            game.Do("click " + Battle + "/3Btn/searchBtn");
            game.WaitFor("label \"Send 1 to 5 heroes into battle\"");
            game.Do("click " + Battle + "/ConfigureBtn");
            game.Click(Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click " + Team + "/CardLibrary/Scroll View/Grid/Guide_Card_CardItem3");
            game.Do("click " + Team + "/PART_Buttom/Guide_Fight_FightBtn");

            game.Click(Battle + "/3Btn/searchBtn");
            game.WaitFor(Finded + "/Name/Label label \"Otherworld Demon King\"");
            // Escaping starts the cool-down, whose end is bought for 20 diamonds before searching
            // again.
            game.Do("click " + Finded + "/escapeBtn");
            game.Click(Battle + "/3Btn/WaitingBtn");
            game.WaitFor("label \"Spend 20 diamonds to end the cool-down?\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            game.Click(Battle + "/3Btn/searchBtn");
            game.Click(Finded + "/FightBtn");
            // Waits for that unit to be drawn at 1,3 before the attack begins.
            game.WaitFor("ID(2)_组(1) at 1,3");
            BattleTests.Win(game, "名字(Otherworld Demon King)_ID(302)", "\"cardId\":302,\"skillId\":9001,\"dhp\":3000,");
            BattleTests.LeaveRecord(game, "PART_Item(Clone)/ItemNum label \"50\"", () => game.Screen().StartsWith("scene Main"));
            game.WaitFor(Battle + "/3Btn/searchBtn");
        }
        // Command 4 is expected twice, with isKill false and true, matching the escape and the won
        // fight.
        Requests.Has(log, "MIRACLE(20)/", "2 ", "4 {\"isKill\":false}", "5 ", "4 {\"isKill\":true}");
    }
}
