/*
 * Drives the altar screens by clicking UI paths and reading the screen text that WaitFor returns.
 * The test opens the team copy screen and checks the first altar, exchanges fragments, then
 * switches to the second element tab to build an altar there. The request log is started before
 * the session exists, and it is checked only after the session is disposed.
 */
using Xunit;

// The altars (bless) from the team copy screen: altars per element, exchanging fragments, building and upgrading an altar.
public class BlessTests
{
    const string Bless = "UISecondaryPanelRoot/UIBlessPanel(Clone)";
    /// <summary>
    /// The first PART_Jitan instance in the grid, so after the tab switch below the same path
    /// points at a different element's altar.
    /// </summary>
    const string Altar = Bless + "/BottomPart/Grid/PART_Jitan(Clone)";

    [Fact]
    public void FragmentsAreExchangedAndAnAltarIsBuilt()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_TeamCopy");
            game.Click("UIFirstPanelRoot/UITeamCopyPanel(Clone)/RightPart/YinglingBtn");
            // WaitFor returns the whole screen text, so the assertions that follow test a snapshot
            // taken once the altar name showed.
            string screen = game.WaitFor(Altar + "/NameLabel label \"Zhao Yun altar\"");
            Assert.Contains(Altar + "/Partt/LV/Label label \"Lv 2\"", screen);
            Assert.Contains(Altar + "/Partt/KuCunGrid/Kucundian1", screen);
            // Only one stock dot and no build button mark this altar as already built at level 2.
            Assert.DoesNotContain(Altar + "/Partt/KuCunGrid/Kucundian2", screen);
            Assert.DoesNotContain(Altar + "/CanBuildBtn", screen);

            game.Do("click " + Altar + "/DI");
            screen = game.WaitFor("HadPaiceLabel label \"Fragments owned: 5\"");
            Assert.Contains("Change10Btn/Label label \"Exchange x2\"", screen);
            game.Do("click UISecondaryPanelRoot/UIBlessExchangePanel(Clone)/Change1Btn");
            game.WaitFor(Bless + "/3ziyuanGrid/YinglingNum1/Label label \"150\"");

            // On the second element tab the first altar is unbuilt, so its CanBuildBtn now exists
            // to be clicked.
            game.Do("click " + Bless + "/CenterPart/Tap_Suxing2");
            game.Click(Altar + "/CanBuildBtn");
            screen = game.WaitFor("After/KucunLabel label \"Stock up to 2\"");
            Assert.Contains("Befor/ChanlvLabel label \"Not producing\"", screen);
            Assert.Contains("Cost/NumLabel label \"1000\"", screen);
            game.Do("click UISecondaryPanelRoot/UIBlessUpLvPanel(Clone)/LVupBtn");
            // After building, the altar shows Lv 1 and the gold total has dropped.
            screen = game.WaitFor(Altar + "/Partt/LV/Label label \"Lv 1\"");
            Assert.Contains("GoldVal label \"11345\"", screen);
        }
        // Runs outside the using block, so all the session's requests are in the log before the
        // check.
        Requests.Has(log, "BLESS(26)/", "3 {\"itemId\":26001,\"num\":1}", "1 {\"element\":2}", "2 {\"itemId\":26002}");
    }
}
