/*
 * Drives the time-treasure and flash-sale activity panels through one Player shared by the whole
 * class, and checks their labels, the requests sent and the diamond count. Each test opens its
 * panel from the main city, acts on paths under it and reads the screen text that the waits
 * return.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The values checked depend on what earlier tests did to the shared Player: 1200 points in
/// RankListAndRewardsShow become 2600 after one draw. The class names an orderer, InOrder, for that
/// sequence.
/// </summary>
[TestCaseOrderer("InOrder", "Game.Tests")]
public class ActivityTests : IClassFixture<Player>
{
    /// <summary>
    /// T is the time-treasure panel's root. Score is the start of one score-reward row, completed
    /// with an index and a bracket, as in Score + "1]".
    /// </summary>
    const string T = "UISecondaryPanelRoot/UIActivityTimeTreasurePanel(Clone)/", Score = T + "UI_Reward/jifenPanel/Grid/PART_ActJifen(Clone)[";
    readonly Player p;

    public ActivityTests(Player player) { p = player; }

    /// <summary>
    /// The Activity2 entry is clicked only when nothing under the panel is on screen, so a panel
    /// left open by an earlier test is reused. The screen is returned once MyPointsLabel shows.
    /// </summary>
    string Show()
    {
        if (!p.Game.Screen().Contains(T))
            p.Game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/TopupActivityPanel/Grid/Activity2");
        return p.WaitFor(T + "MyPointsLabel");
    }

    [Fact]
    public void RankListAndRewardsShow()
    {
        string screen = Show();
        Assert.Contains("MyPointsLabel label \"My points: 1200\"", screen);
        Assert.Contains("MyRankLabel label \"My rank: 3\"", screen);
        Assert.Contains("PART_PointsList(Clone)[0]/NameLabel label \"[ff0000]1. Lu Bu\"", screen);
        // The reward part stays off screen until CheckReward is pressed.
        Assert.DoesNotContain(T + "UI_Reward", screen);
        p.Do(T + "CheckReward");
        screen = p.WaitFor("PART_ActPaiming(Clone)[1]/Label label \"Rank 2-3\"");
        Assert.Contains("PART_ActPaiming(Clone)[0]/RewardGrid/PART_Item0/ItemNum label \"3★\"", screen);
        Assert.Contains(Score + "1]/Label label \"2000 points\"", screen);
    }

    [Fact]
    public void ScoreRewardIsTakenOnlyWithEnoughPoints()
    {
        var log = Requests.Listen();
        Show();
        p.Do(T + "CheckReward");
        // Row 1 needs 2000 points, more than the 1200 shown earlier, so only row 0 is taken, and
        // the request checked is the one for scoreRewardId 1.
        p.Game.Click(Score + "1]/GetBtn");
        p.Do(Score + "0]/GetBtn");
        p.Request("ACTIVITY(17)/4 {\"scoreRewardId\":1}");
        p.WaitFor(Score + "0]/GetBtn/Label label \"Taken\"");
        Requests.Once(log, "ACTIVITY(17)/4 ");
        p.Do(T + "UI_Reward/ClosedBtn");
    }

    [Fact]
    public void DrawRaisesTheScoreAndTheRank()
    {
        Show();
        p.Do(T + "GetOne/GetOneBtn");
        p.Request("ACTIVITY(17)/3 {\"treasureType\":17001}");
        // One draw of treasure type 17001 takes the points from 1200 to 2600 and the rank from 3
        // to 2.
        string screen = p.WaitFor("MyPointsLabel label \"My points: 2600\"");
        Assert.Contains("MyRankLabel label \"My rank: 2\"", screen);
        Assert.Contains("PART_PointsList(Clone)[1]/NameLabel label \"[ff8000]2. Cao Cao\"", screen);
        Assert.Contains("DiamondVal label \"578\"", screen);
    }

    [Fact]
    public void FlashSaleShowsItsRewardsAndBuyStaysUnpaid()
    {
        const string D = "UISecondaryPanelRoot/UIActivityDiscountPanel(Clone)/";
        p.Game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/TopupActivityPanel/Grid/Activity1");
        string screen = p.WaitFor("des2Label label \"One purchase per player while the sale lasts\"");
        // The countdown must be a 1 or 2, a digit, a colon and two digits: 14:05 matches, but
        // 30:00 and 9:59 do not.
        Assert.Matches("DeleteTime/Label label \"[12][0-9]:[0-5][0-9]\"", screen);
        // The newline makes Star3 end its line, so a longer name such as Star30, or a label after
        // it, would not match.
        Assert.Contains("Grid/PART_Card0/Stars/Star3\n", screen);
        Assert.Contains("Grid/PART_Item0/ItemNum label \"300\"", screen);
        Assert.Contains("Grid/PART_Item1/ItemNum label \"50000\"", screen);
        Assert.DoesNotContain("Grid/PART_Item2", screen);
        p.Do(D + "BuyBtn");
        // SDK.Pay logs this for order 1 and charges nothing.
        p.Game.WaitForLog("[SDK] order 1 not paid");
        p.Do(D + "ClosedBtn");
        // The diamond line from before the purchase, such as DiamondVal label "578", must still be
        // on screen once the panel is gone, so the unpaid buy cost nothing.
        Assert.Contains(Regex.Match(screen, "DiamondVal label \"[0-9]+\"").Value, p.Game.WaitFor("UIActivityDiscountPanel", shown: false));
    }
}
