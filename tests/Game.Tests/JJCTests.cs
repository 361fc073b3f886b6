/*
 * Exercises the dan arena (JJC) and the ranked arena (RANK_ARENA) through two long-lived players
 * given as class fixtures. xUnit makes one instance of each fixture for the whole class, so both
 * game sessions and their screens carry over from test to test. Tests run through the InOrder
 * orderer, and two of them continue a fight the test before them left running. Each test checks
 * screen labels and the requests expected by module and command number.
 */
using Xunit;

[TestCaseOrderer("InOrder", "Game.Tests")]
public class JJCTests : IClassFixture<Player>, IClassFixture<SecondPlayer>
{
    /// <summary>
    /// Rival rows are addressed as item_ plus the row index; with My rank 12, row 2 is the player,
    /// row 1 is rank 11 and row 3 is rank 13, as the requests below show.
    /// </summary>
    const string Menu = "UIFirstPanelRoot/UIJJCMenuPanel(Clone)", JJC = "UIFirstPanelRoot/UIJJCPanel(Clone)";
    const string Ranking = "UIFirstPanelRoot/UIJJCRankingPanel(Clone)", Rival = Ranking + "/Panel/Grid/item_";
    const string Records = "UISecondaryPanelRoot/UIJJCBattlefieldPanel(Clone)";
    /// <summary>
    /// p plays the dan arena and r the ranked arena; both outlive each test.
    /// </summary>
    readonly Player p, r;

    public JJCTests(Player player, SecondPlayer second)
    {
        p = player;
        r = second;
    }

    string OpenArena()
    {
        p.Open("MenuLeft/Guide_Main_JJCBtn");
        p.WaitFor(Menu + "/DuanweiJJC/Open/Label (1) label \"My score: 12\"");
        p.Do(Menu + "/DuanweiJJC");
        return p.WaitFor(JJC + "/PlayerRank/RankName label \"Bronze I\"");
    }

    /// <summary>
    /// Enters the ranked arena as the second player, waiting for PaimingJJC before clicking it, and
    /// returns the ranking screen once My rank 12 shows.
    /// </summary>
    string OpenRanking()
    {
        r.Open("MenuLeft/Guide_Main_JJCBtn");
        r.Game.Click(Menu + "/PaimingJJC");
        return r.WaitFor(Ranking + "/MyRank label \"My rank: 12\"");
    }

    [Fact]
    public void ArenaShowsDanAndScoreAndItsDailyChestGivesTheReward()
    {
        string screen = OpenArena();
        Assert.Contains("WinPro/Label label \"10 fights, 6 won (60%)\"", screen);
        Assert.Contains("Awards/Closed/di/jinduLabel label \"3/3\"", screen);
        // Opening the chest at 3 of 3 asks for JJC command 5, and after its reward is closed the
        // chest is drawn open.
        p.Do(JJC + "/Awards/Closed");
        p.Request("JJC(9)/5");
        p.CloseReward();
        p.WaitFor(JJC + "/Awards/Opened");
    }

    [Fact]
    public void RecordsAreSharedRulesListSeasonRewardsAndDanRankingShows()
    {
        OpenArena();
        p.Do(JJC + "/RecordBtn");
        const string Record = Records + "/BattlefieldPanel/Grid/PART_Battlefield(Clone)";
        // The first record shows Sun Quan as the enemy, the win background and +30 score, and
        // sharing it sends its videoId.
        string screen = p.WaitFor(Record + "/Enemy/Name label \"Sun Quan\"");
        Assert.Contains(Record + "/win_BJ", screen);
        Assert.Contains(Record + "/Addzhanshubi label \"+30\"", screen);
        p.Do(Record + "/BTns/shareBtn");
        p.Request("JJC(9)/7 {\"videoId\":\"jjc-1\"}");
        p.Do(Records + "/ClosedBtn");
        // The rules panel shows a season reward of 20; the ranking then shows the first dan entry
        // as Silver, with Cao Cao in row 1.
        p.Do(JJC + "/ExplainBtn");
        p.WaitFor("MyRecode/Grid/PART_Item1/ItemNum label \"20\"");
        p.Do("UISecondaryPanelRoot/UIJJCRulePanel(Clone)/ClosedBtn");
        p.Do(JJC + "/RANKingBtn");
        Assert.Contains("PART_Rank(Clone)[1]/Other/PlayerName label \"Cao Cao\"", p.WaitFor("Player0/DuanName label \"Silver\""));
    }

    [Fact]
    public void RankedArenaShowsEachRivalTheButtonsHisRankAllows()
    {
        // Row 0 has a check button and row 2 is marked Myself. Row 3 (rank 13, below the player's
        // 12) has a sweep, while row 1 (rank 11, above) has none.
        string screen = OpenRanking();
        Assert.Contains(Rival + "0/BTN/checkBtn", screen);
        Assert.Contains(Rival + "2/Myself", screen);
        Assert.Contains(Rival + "3/BTN/SweepBtn", screen);
        Assert.DoesNotContain(Rival + "1/BTN/SweepBtn", screen);
        // Checking row 0 asks for player 20002 and opens his info as Lu Bu.
        r.Do(Rival + "0/BTN/checkBtn");
        r.Request("RANK_ARENA(28)/2 {\"playerId\":20002}");
        r.WaitFor("FriendName label \"Lu Bu\"");
        r.Do("UISecondaryPanelRoot/UIFriendInfoPanel(Clone)/CloseBtn");
    }

    [Fact]
    public void RankedSweepGivesTheRecordRewardAndChallengesAreBought()
    {
        OpenRanking();
        // Sweeping rank 13 sends the rank and player id, lowers the challenges to 4 and asks for
        // command 5; the record's reward of 20 shows before the record panel is closed.
        r.Do(Rival + "3/BTN/SweepBtn");
        r.Request("RANK_ARENA(28)/4 {\"rank\":13,\"playerId\":20003}");
        r.WaitFor("FightTimes/Label label \"Challenges left: 4\"");
        r.Request("RANK_ARENA(28)/5");
        Assert.Contains("ItemNum label \"20\"", r.CloseReward());
        r.Do("UISecondaryPanelRoot/UIJJCRecodePanel(Clone)/ClosedBtn");
        // Buying a challenge costs 20 diamonds after a confirm, and the count then reads 6.
        r.Do(Ranking + "/FightTimes/AddBtn");
        r.Confirm("Buy a challenge for 20 diamonds?");
        r.WaitFor("FightTimes/Label label \"Challenges left: 6\"");
    }

    [Fact]
    public void RankedRecordsRulesAndRanking()
    {
        OpenRanking();
        // The ranked records show a rank change of -1; the ranking asks for command 7, and its
        // first row shows power 2600.
        r.Do(Ranking + "/RecordBtn");
        r.WaitFor("RankChange/Label label \"-1\"");
        r.Do(Records + "/ClosedBtn");
        r.Do(Ranking + "/ExplainBtn");
        r.Game.Click("UISecondaryPanelRoot/UIJJCRankingRulePanel(Clone)/ClosedBtn");
        r.Do(Ranking + "/RANKingBtn");
        r.Request("RANK_ARENA(28)/7");
        r.WaitFor("PART_Rank(Clone)[0]/Other/Power/Num label \"2600\"");
    }

    /// <summary>The card of cell 4 is dragged onto cell 7: it shows there and the positions sent carry its new index.</summary>
    [Fact]
    public void EmbattleThenMatchingFindsTheRivalAndEntersTheFight()
    {
        // Cells are addressed as SimulationGrid_ plus the index.
        const string Grid = "UIFirstPanelRoot/UIJJCEmbattlePanel(Clone)/Panel/SimGrid/SimulationGrid_";
        OpenArena();
        p.Do(JJC + "/Guide_Fight_FightBtn");
        p.Game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/EmbattleBtn");
        p.WaitFor("SimGrid/SimulationGrid_4/PART_Card(Clone)/Level/Label label \"LV 2\"");
        // The card moves from cell 4 to cell 7. In the positions sent, cards 1 to 4 keep indexes 0
        // to 3 and card 5 carries 7, so card 5 was the one in cell 4.
        p.Game.Do("drag " + Grid + "4/PART_Card(Clone) " + Grid + "7");
        p.WaitFor("SimGrid/SimulationGrid_7/PART_Card(Clone)/Level/Label label \"LV 2\"");
        p.Do("UIFirstPanelRoot/UIJJCEmbattlePanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
        p.Request("JJC(9)/2 {\"cardPoslist\":[{\"cardId\":1,\"index\":0},{\"cardId\":2,\"index\":1},{\"cardId\":3,\"index\":2},{\"cardId\":4,\"index\":3},{\"cardId\":5,\"index\":7}]}");
        // Matching asks for command 3; the enter-battle panel then shows the map's weather, Sun
        // Quan as rival and that the rival moves second.
        p.Request("JJC(9)/3");
        Assert.Contains("Enemy/EnemyName label \"Sun Quan\"", p.WaitFor("RandomMap/weather/Label label \"Sunny\""));
        p.WaitFor("UIJJCEnterBattlePanel(Clone)/Enemy/Label label \"Moves second\"");
    }

    /// <summary>Goes on with the match above: one attack fells the rival's card; the result shows the dan and score of the end push.</summary>
    [Fact]
    public void ArenaFightWonShowsTheDanAndScoreOfTheEnd()
    {
        // Continues the fight the embattle test entered, still open in the fixture's session. One
        // attack on ID(21) for 850 wins, and the result shows a money reward of 2, Bronze II and
        // the win mark.
        const string Result = "UISecondaryPanelRoot/UIJJCBattleResultPanel(Clone)";
        BattleTests.Win(p.Game, "ID(21)", "\"cardId\":21,\"skillId\":9001,\"dhp\":850,");
        string screen = p.WaitFor(Result + "/Settle/MoneyReward/PART_MoneyItem(Clone)/Num label \"2\"");
        Assert.Contains("JJCRank/RankName label \"Bronze II\"", screen);
        Assert.Contains(Result + "/WinOrLost/Win", screen);
        // The result panel is clicked until the arena's rank panel is back, leaving p on the
        // arena.
        BattleTests.ClickUntil(p.Game, Result + "/JJCBattleResult", () => p.Game.Screen().Contains(JJC + "/PlayerRank"));
    }

    [Fact]
    public void RankedChallengeAsksForTheFight()
    {
        OpenRanking();
        // Challenging row 1 sends rank 11 with player 20001, then a battle request of type 13 with
        // cards 1 to 5.
        r.Do(Rival + "1/BTN/ChallengeBtn");
        r.Request("RANK_ARENA(28)/3 {\"rank\":11,\"playerId\":20001}");
        r.Request("Battle(6)/6 {\"battleType\":13,\"group\":[1,2,3,4,5]");
    }

    /// <summary>Goes on with the challenge above: the won fight opens the record, whose card gives the reward by itself; closing it leaves the battle.</summary>
    [Fact]
    public void RankedFightWonOpensTheRecordAndLeavesTheBattle()
    {
        // Continues that fight: 800 damage to ID(31) wins, and the record's card yields 20 on its
        // own. After the record is closed, the ranking shows rank 12 again.
        BattleTests.Win(r.Game, "ID(31)", "\"cardId\":31,\"skillId\":9001,\"dhp\":800,");
        Assert.Contains("ItemNum label \"20\"", r.CloseReward());
        r.Do("UISecondaryPanelRoot/UIJJCRecodePanel(Clone)/ClosedBtn");
        r.WaitFor(Ranking + "/MyRank label \"My rank: 12\"");
    }
}
