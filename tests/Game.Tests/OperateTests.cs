/*
 * Walks the operate panel's tabs with one shared Player: seven-day sign-in, month cards,
 * cumulative top-up, item collection, gift packs and redeem codes. IClassFixture supplies a single
 * Player, so one instance, along with any panel it leaves open, serves every test. The InOrder
 * orderer runs the tests in a set sequence over that shared state. Each test opens its tab through
 * Show, presses buttons, and checks both the request the server should see and what the screen
 * shows afterwards.
 */
using System.Linq;
using Xunit;

[TestCaseOrderer("InOrder", "Game.Tests")]
public class OperateTests : IClassFixture<Player>
{
    /// <summary>
    /// O is the panel root, C the root of the tab contents, and List the grid that the list-style
    /// tabs share.
    /// </summary>
    const string O = "UIFirstPanelRoot/UIOperatePanel(Clone)", C = O + "/TopContent/", List = C + "NormalTpy/ContentPanel/Grid/";
    readonly Player p;

    public OperateTests(Player player) { p = player; }

    string Show(int tab, string text)
    {
        // The panel is opened from the main city only when an earlier test has not left it on
        // screen.
        if (!p.Game.Screen().Contains(O))
            p.Game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/OtherBtn/Grid/Guide_MAin_Operate");
        // Tab buttons are numbered from PART_OperateBtn0; this class uses tabs 0, 1, 2, 4, 5 and
        // 6.
        p.Game.Click(O + "/TapBtnPanel/Grid/PART_OperateBtn" + tab);
        return p.WaitFor(text);
    }

    /// <summary>The row whose name reads text (rows of earlier tabs stay hidden in the shared grid).</summary>
    static string Row(string screen, string text)
    {
        // First throws when no row carries the name, which fails the test at once.
        string line = screen.Split('\n').First(a => a.EndsWith("/MissionName label \"" + text + "\""));
        // Cuts the line back to its row: ".../Grid/Row[1]/MissionName label \"Top up 100
        // diamonds\"" gives ".../Grid/Row[1]/".
        return line.Substring(0, line.LastIndexOf("/MissionName")) + "/";
    }

    /// <summary>The total reward and the day-2 row stand greyed out: their clicks send nothing, today's row sends the one request.</summary>
    [Fact]
    public void TakesTodaysSevenDayReward()
    {
        var log = Requests.Listen();
        string screen = Show(0, "jinduLabel (1) label \"Logged in 3 days\"");
        Assert.Contains("TotlePanel/Label label \"Log in on each of your first seven days for a reward\"", screen);
        Assert.DoesNotContain("TotlePanel/3Grid/Item2", screen);
        p.Do(C + "7Sign/TotlePanel/GetBtn");
        p.Do(C + "7Sign/ContentPanel/Grid/PART_7Sign(Clone)[0]/GetBtn");
        p.Do(C + "7Sign/ContentPanel/Grid/PART_7Sign(Clone)[1]/GetBtn");
        p.Request("OPERACTIVITIES(22)/2 {\"type\":0}");
        // The check on the log waits until the Day 3 row has left the screen, so the request from
        // today's row is already logged.
        p.Game.WaitFor("MissionName label \"Day 3\"", shown: false);
        Requests.Once(log, "OPERACTIVITIES(22)/2 ");
        p.Do(Player.Dialog + "/Dialog");
    }

    [Fact]
    public void MonthCardIsTakenAndTheSupremeCardStaysUnpaid()
    {
        const string Card = C + "BuyCard/Panel/";
        Show(1, "MissionNum label \"Taken on 12 days\"");
        // The supreme card's buy starts a payment that stays unpaid, which the last assertion
        // reads from the game's log.
        p.Do(Card + "ZhizunCard/BuyBtn");
        p.Do(Card + "MonthCard/AfterBuy/GetBtn");
        p.Request("OPERACTIVITIES(22)/6 {\"getType\":0}");
        // Taking the month card raises the count from 12 to 13 days, while the supreme card still
        // offers its buy button.
        Assert.Contains(Card + "ZhizunCard/BuyBtn", p.WaitFor("MissionNum label \"Taken on 13 days\""));
        Assert.Contains("order 98 not paid", p.Game.Log);
    }

    /// <summary>The unreached row stands greyed out and sends nothing; the reached one is taken.</summary>
    [Fact]
    public void CumulativeRewardIsTakenOnlyOnceItsTargetIsReached()
    {
        var log = Requests.Listen();
        string screen = Show(2, "MissionName label \"Top up 500 diamonds\""), far = Row(screen, "Top up 500 diamonds");
        // The 500-diamond row stands at 60%, so its button is the unreached one.
        Assert.Contains(far + "MissionNum label \"60%\"", screen);
        p.Do(far + "GetBtn");
        p.Do(Row(screen, "Top up 100 diamonds") + "GetBtn");
        p.Request("OPERACTIVITIES(22)/7 {\"activityId\":1,\"id\":1}");
        p.Game.WaitFor("Top up 100 diamonds", shown: false);
        Requests.Once(log, "OPERACTIVITIES(22)/7 ");
    }

    /// <summary>The row still short of its items stands greyed out and sends nothing; the full one is traded.</summary>
    [Fact]
    public void CollectedItemsAreTradedForTheReward()
    {
        var log = Requests.Listen();
        string screen = Show(4, "MissionName label \"Collect these to win 100Diamonds\""), row = Row(screen, "Collect these to win 5000Gold");
        p.Do(Row(screen, "Collect these to win 100Diamonds") + "GetBtn");
        p.Do(row + "GetBtn");
        p.Request("OPERACTIVITIES(22)/8 {\"activityId\":4,\"id\":1}");
        // The traded row stays in the list, and its first item's count reads 3/2 afterwards.
        p.WaitFor(row + "3Grid/Item0/ItemNum label \"3/2\"");
        Requests.Once(log, "OPERACTIVITIES(22)/8 ");
    }

    [Fact]
    public void GiftPackIsBoughtAndLeavesTheList()
    {
        Show(5, "[0]/MissionName label \"Growth Pack\"");
        p.Do(List + "PART_Tpyactivitie2(Clone)[0]/BuyBtn");
        // Buying asks for confirmation through the shared dialog, and the request follows its
        // first button.
        p.Game.Click(Player.Dialog + "/Grid/Btn_0");
        p.Request("OPERACTIVITIES(22)/8 {\"activityId\":5,\"id\":2}");
        p.Game.WaitFor("Growth Pack", shown: false);
    }

    [Fact]
    public void EmptyRedeemCodeIsRefusedAndAGoodOneAccepted()
    {
        Show(6, "RedeemCode/Label label \"Enter a code to receive a gift\"");
        p.Do(C + "RedeemCode/GetBtn");
        // With the input still empty, the click is answered by the no-such-code message and no
        // request.
        p.WaitFor("label \"No such event or code\"");
        p.Game.Do("type " + C + "RedeemCode/InputAc WELCOME2026");
        p.Do(C + "RedeemCode/GetBtn");
        p.Request("OPERACTIVITIES(22)/9 {\"code\":\"WELCOME2026\"}");
        p.WaitFor(Player.Dialog + "/Label");
    }
}
