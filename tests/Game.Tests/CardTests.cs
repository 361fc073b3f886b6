/*
 * Tests the card screens against one shared CardBagWorld, which owns a server, records every "tcp
 * <- " log line it emits, and runs a GameSession in the main city. Each test takes a Mark,
 * performs a click, then calls Sent to poll for the first recorded request with a given prefix
 * after that mark. It compares that request with the expected JSON and waits for the screen to
 * reflect the reply. The xUnit collection gives every CardTests test the same fixture and game, so
 * UI and server state carry over between tests. CardDataTests checks UICardDataMgr's sorting
 * directly without a server.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GameServer;
using Xunit;

/// <summary>One player for the card and bag tests: a server of its own (its requests are this session's) and the program in the main city.</summary>
public sealed class CardBagWorld : IDisposable
{
    public const string Menu = "UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu";
    public readonly Server Server = new Server();
    public readonly GameSession Game;
    /// <summary>
    /// Locked on every access, because the server's log handler adds to it while tests read it.
    /// </summary>
    readonly List<string> sent = new List<string>();

    public CardBagWorld()
    {
        // Substring(7) drops the seven-character "tcp <- " prefix, so entries begin like
        // "Card(4)/6 {".
        Server.Log += l => { if (l.StartsWith("tcp <- ")) lock (sent) sent.Add(l.Substring(7)); };
        Server.Start();
        // The server is already started when the session is created against it.
        Game = GameSession.MainCity(server: Server);
    }

    /// <summary>
    /// The count of requests recorded so far, so anything at this index or later was sent after the
    /// mark.
    /// </summary>
    public int Mark() { lock (sent) return sent.Count; }

    /// <summary>The first request since the mark that starts with the text (e.g. "Card(4)/6 {"), waiting for it.</summary>
    public string Sent(int mark, string start, int tries = 100)
    {
        // The sleep sits in the loop increment, so each failed pass waits 100 ms: the default 100
        // tries give about 10 seconds, and 3 tries give about 300 ms. It returns null when nothing
        // matches.
        for (int i = 0; i < tries; i++, Thread.Sleep(100))
            lock (sent)
                for (int j = mark; j < sent.Count; j++)
                    if (sent[j].StartsWith(start)) return sent[j];
        return null;
    }

    /// <summary>Clicks a button of the top bar's menu, opening the menu first.</summary>
    public void Open(string button)
    {
        // The trailing newline matches the Center node's own line only, not a child path, so the
        // menu button is clicked only when the menu is closed.
        if (!Game.Screen().Contains(Menu + "/Center\n")) Game.Do("click " + Menu + "/Guide_TopBar_MenuBtn");
        Game.Click(Menu + "/Center/" + button);
    }

    public void Dispose()
    {
        // The session is disposed before its server stops.
        Game.Dispose();
        Server.Stop();
    }
}

/// <summary>
/// xUnit creates one CardBagWorld for every class in the "CardBag" collection and runs those
/// classes one at a time.
/// </summary>
[CollectionDefinition("CardBag")]
public class CardBagCollection : ICollectionFixture<CardBagWorld> { }

// Cards: from the top bar's menu to the library, a card and its actions, through the host and the server stand-in.
[Collection("CardBag")]
public class CardTests
{
    const string Lib = "UIFirstPanelRoot/UICardLibraryPanel(Clone)", Card = "UIFirstPanelRoot/UICardPanel(Clone)";
    const string Second = "UISecondaryPanelRoot/", Skill = Card + "/RightPart/PopRobotSkill/Scroll View/Grid/PART_Skill(Clone)";
    readonly CardBagWorld w;
    readonly GameSession game;

    public CardTests(CardBagWorld world)
    {
        w = world;
        game = world.Game;
    }

    /// <summary>The first card of a career tab (5 Cane: Zhuge Liang, 3 Arch: Huang Zhong, 6 Assist: Diaochan, 1 All), on an action tab.</summary>
    void OpenCard(int career, int action)
    {
        // Opens through the top bar menu each time, so a test can call this again partway through
        // to reach a different card.
        w.Open("Guide_TopBar_CardsBtn");
        game.Click(Lib + "/TapSelect/Guide_Card_TapBtn1");
        game.Do("click " + Lib + "/CategoryPanel/Guide_Cards_TapBtn" + career);
        // The first item in the sorted list, which the library orders highest level first.
        game.Click(Lib + "/Scroll View/Grid/Guide_Card_CardItem0");
        game.Click(Card + "/BottomPart/Panel/Guide_CardInfo_Bottom_Btn" + action);
    }

    [Fact]
    public void LibraryListsByCareerHighestLevelFirst()
    {
        w.Open("Guide_TopBar_CardsBtn");
        game.Click(Lib + "/TapSelect/Guide_Card_TapBtn1");
        game.Do("click " + Lib + "/CategoryPanel/Guide_Cards_TapBtn1");
        // Waiting for a third item confirms the list is filled before checking that its first card
        // is LV 5.
        Assert.Contains("Guide_Card_CardItem0/Level/Label label \"LV 5\"", game.WaitFor(Lib + "/Scroll View/Grid/Guide_Card_CardItem2"));
        game.Do("click " + Lib + "/CategoryPanel/Guide_Cards_TapBtn5");
        string screen = game.Screen();
        // After switching to career tab 5, the first card has the wand icon and no sword icon is
        // on screen.
        Assert.Contains("Guide_Card_CardItem0/Attribute/Class sprite 图标-魔杖", screen);
        Assert.DoesNotContain("Class sprite 图标-剑", screen);
    }

    [Fact]
    public void UpgradeFeedsAnExpCard()
    {
        OpenCard(5, 1);
        // Taken after the card opens, so requests sent while navigating cannot match.
        int mark = w.Mark();
        game.Click(Card + "/RightPart/PopRobotUpLv/Scroll View/Grid/PART_Tinypill(Clone)/BtnUse");
        Assert.Equal("Card(4)/6 {\"card\":101,\"item\":55301,\"number\":1}", w.Sent(mark, "Card(4)/6"));
        Assert.Contains("Level/Label label \"LV 3\"", game.WaitFor("Exp/Label label \"100/400\""));
    }

    [Fact]
    public void UpgradeStopsAtThePlayersLevel()
    {
        OpenCard(1, 1);
        int mark = w.Mark();
        game.Click(Card + "/RightPart/PopRobotUpLv/Scroll View/Grid/PART_Tinypill(Clone)/BtnUse");
        // The warning appears and no upgrade request follows within the 3 tries, about 300 ms.
        game.WaitFor("This hero cannot gain more EXP");
        Assert.Null(w.Sent(mark, "Card(4)/6", 3));
    }

    [Fact]
    public void AdvanceAndAddAStar()
    {
        OpenCard(3, 3);
        int mark = w.Mark();
        game.Click(Card + "/RightPart/PopRobotEvolve/NormalEvolve/Guide_CardInfo_BtnNormalEvolve");
        Assert.Equal("Card(4)/3 {\"card\":102}", w.Sent(mark, "Card(4)/3"));
        game.WaitFor("NameLabel label \"Huang Zhong, Veteran\"");

        // The earlier mark is reused. The later prefixes differ from "Card(4)/3", so each Sent
        // still finds its own request.
        OpenCard(5, 3);
        game.Click(Card + "/RightPart/PopRobotEvolve/RobotPiece/Grid/Piece0");
        game.Click(Second + "UICardChangePiecePanel(Clone)/ChangeManyBtn");
        Assert.Equal("Bag(5)/6 {\"targetGoodsId\":55001,\"targetNum\":10}", w.Sent(mark, "Bag(5)/6"));
        game.WaitFor("Piece/Num/Label label \"18/5\"");
        // The result dialog is dismissed before the exchange panel is closed.
        game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Dialog");
        game.Do("click " + Second + "UICardChangePiecePanel(Clone)/CloseBtn");
        game.Click(Card + "/RightPart/PopRobotEvolve/RobotPiece/BtnAddStar");
        Assert.Equal("Card(4)/2 {\"card\":101}", w.Sent(mark, "Card(4)/2"));
        game.WaitFor(Card + "/CenterPart/StarsAndName/Stars/Star1");
    }

    [Fact]
    public void SuperEvolutionMakesANewHero()
    {
        OpenCard(6, 5);
        int mark = w.Mark();
        game.Click(Card + "/RightPart/PopRobotAwaken/jindu/BtnEvolve");
        Assert.Equal("Card(4)/5 {\"transferId\":5001}", w.Sent(mark, "Card(4)/5"));
        game.WaitFor("QualityAndName/Name label \"Moonlit Diaochan\"");
        game.Click("UILoadingPanelRoot/UIGetCardPanel(Clone)/GetPanel/Bottom/GetBtn");
        // shown: false waits until the panel is gone.
        game.WaitFor("UIGetCardPanel", shown: false);
    }

    [Fact]
    public void SkillsLevelUpBuyPointsEvolveAndShowTips()
    {
        OpenCard(5, 4);
        int mark = w.Mark();
        game.Click(Skill + "[1]/SkillLevel/Guide_CardInfo_SkillUpLv1");
        Assert.Equal("Card(4)/7 {\"cardId\":101,\"skillType\":2}", w.Sent(mark, "Card(4)/7"));
        Assert.Contains("SkillLevel/LV label \"LV:2\"", game.WaitFor("Labelhave label \"Skill points: 0/10\""));
        game.Click(Card + "/RightPart/PopRobotSkill/PointBuy/Btncongzhi");
        game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
        game.WaitFor("Labelhave label \"Skill points: 10/10 (full)\"");
        // Only checks that a point purchase request was sent, not its body.
        Assert.NotNull(w.Sent(mark, "Card(4)/10"));
        game.Do("click " + Skill + "[2]/SkillAdvanced/Guide_CardInfo_SkillAdvanced2");
        Assert.Equal("Card(4)/8 {\"cardId\":101,\"skillType\":4}", w.Sent(mark, "Card(4)/8"));
        game.WaitFor("SkillName label \"East Wind Storm\"");
        // Holding the skill shows its tip panel.
        game.Do("hold " + Skill + "[2] 2");
        game.WaitFor("UISkillTipsPanel(Clone)/Label label \"East Wind Storm Lv1");
    }

    [Fact]
    public void TalentFeedsFood()
    {
        OpenCard(5, 1);
        game.Click(Card + "/BottomPart/Guide_Card_TF_Btn");
        const string Talent = Second + "UICardTalentPanel(Clone)";
        string screen = game.WaitFor(Talent + "/MyFoodPanel/Grid/PART_Item(Clone)");
        int peachBuns = 0;
        while (peachBuns < 9 && !screen.Contains("PART_Item(Clone)[" + peachBuns + "]/ItemNum label \"6\"")) peachBuns++;
        game.Do("click " + Talent + "/MyFoodPanel/Grid/PART_Item(Clone)[" + peachBuns + "]");
        // The mark follows the food selection, so only the feed request is looked for.
        int mark = w.Mark();
        game.Do("click " + Talent + "/Guide_CardTalent_Feed");
        Assert.Equal("Card(4)/13 {\"cardId\":101,\"itemId\":55501}", w.Sent(mark, "Card(4)/13"));
        game.WaitFor("Taste_0/Valuejindu/ValueLabel label \"70/100\"");
        game.Do("click " + Talent + "/Closebtn");

        // Career tab 4's first card has a talent at Lv 1 with a Defense+20 bonus.
        OpenCard(4, 1);
        game.Click(Card + "/BottomPart/Guide_Card_TF_Btn");
        Assert.Contains("Talent/ProjnameLabel label \"Talent Lv 1\"", game.WaitFor("Talent/AddLabel/Value label \"Defense+20\""));
        game.Do("click " + Talent + "/Closebtn");
    }

    [Fact]
    public void RunesGoInAndComeOut()
    {
        OpenCard(3, 6);
        // Item1 of the first rune group, which the request reports as area 1, grid 1.
        const string Slot = Card + "/RightPart/PopJingneng/Scroll View/jingneng/CardJingneng0/3Grid/Item1", Rune = Second + "UICardEquipRunePanel(Clone)";
        game.Click(Slot);
        game.Click(Rune + "/Scroll View/Grid/PART_Item(Clone)");
        // The AfterInfo preview shows the rune's bonus before it is equipped.
        game.WaitFor("AfterInfo/FixedAttribute/Label label \"Attack+12");
        int mark = w.Mark();
        game.Do("click " + Rune + "/Btn_Up");
        Assert.Equal("Card(4)/11 {\"cardId\":102,\"area\":1,\"grid\":1,\"itemId\":55401}", w.Sent(mark, "Card(4)/11"));
        game.WaitFor("CardJingneng0/Promotion/Attribute0/Value label \"12\"");
        // Clicking the filled slot again shows the equipped rune under NowInfo, and Btn_Down takes
        // it out.
        game.Click(Slot);
        game.WaitFor("NowInfo/FixedAttribute/Label label \"Attack+12");
        game.Do("click " + Rune + "/Btn_Down");
        Assert.Equal("Card(4)/12 {\"cardId\":102,\"area\":1,\"grid\":1}", w.Sent(mark, "Card(4)/12"));
        game.WaitFor("CardJingneng0/Promotion/Attribute0/Value label \"0\"");
    }

    [Fact]
    public void PiecesChangeAndSummonAHero()
    {
        w.Open("Guide_TopBar_CardsBtn");
        game.Click(Lib + "/TapSelect/Guide_Card_TapBtn2");
        game.Click(Lib + "/Scroll View/Grid/Guide_Card_PieceItem0");
        int mark = w.Mark();
        game.Click(Second + "UICardChangePiecePanel(Clone)/ChangeOneBtn");
        Assert.Equal("Bag(5)/6 {\"targetGoodsId\":55007,\"targetNum\":1}", w.Sent(mark, "Bag(5)/6"));
        game.WaitFor("Piece/Num/Label label \"13/10\"");
        game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Dialog");
        game.Do("click " + Second + "UICardChangePiecePanel(Clone)/CloseBtn");
        // The summon request carries the same item id that the exchange above targeted.
        game.Do("click " + Lib + "/Scroll View/Grid/Guide_Card_PieceItem0/Guide_Card_PieceItemBtn0");
        Assert.Equal("Card(4)/9 {\"itemId\":55007}", w.Sent(mark, "Card(4)/9"));
        game.WaitFor("QualityAndName/Name label \"Cao Cao\"");
        game.Click("UILoadingPanelRoot/UIGetCardPanel(Clone)/GetPanel/Bottom/GetBtn");
    }

    [Fact]
    public void EvaluationsAreReadPostedAndLiked()
    {
        OpenCard(5, 1);
        int mark = w.Mark();
        game.Click(Card + "/BottomPart/Guide_Card_PJ_Btn");
        const string Eval = Second + "UICardEvaluatePanel(Clone)";
        // Waits for a second evaluation entry, then checks the text of entry [1].
        Assert.Contains("[1]/Content label \"Burned my ships. Five stars.\"", game.WaitFor(Eval + "/Scroll View/Grid/PART_Evaluate(Clone)[1]"));
        game.Do("type " + Eval + "/Input Wise and calm");
        game.Do("click " + Eval + "/SendBtn");
        Assert.Equal("EVALUATE(27)/2 {\"baseId\":5001,\"content\":\"Wise and calm\"}", w.Sent(mark, "EVALUATE(27)/2"));
        // The posted text appears at entry [1], ahead of the evaluations already listed.
        game.WaitFor("PART_Evaluate(Clone)[1]/Content label \"Wise and calm\"");
        game.Do("click " + Eval + "/Scroll View/Grid/PART_Evaluate(Clone)[2]/LikeBtn");
        game.WaitFor("PART_Evaluate(Clone)[2]/LikeBtn/Num label \"4\"");
        game.Do("click " + Eval + "/CloseBtn");
    }

    [Fact]
    public void DetailsAndPokedex()
    {
        OpenCard(5, 1);
        game.Click(Card + "/RightPart/QuestionBtn");
        game.WaitFor("introducebk/Panel/Label label \"The Sleeping Dragon, a strategist without equal.\"");
        game.Do("click " + Second + "UICardIntroduceView(Clone)/Closebtn");
        // The pokedex opens from the same top bar menu, without closing the card screen first.
        w.Open("Guide_TopBar_PokedexBtn");
        game.Click("UIFirstPanelRoot/UIPokedexPanel(Clone)/Scroll View/Grid/Guide_Card_CardItem0");
        const string Info = "UIFirstPanelRoot/UIPokedexInfoPanel(Clone)";
        game.WaitFor("CardIntrodu/StarsAndName/NameLabel label \"Cao Cao\"");
        game.Do("click " + Info + "/3Btn/SkillsBtn");
        game.WaitFor("PART_PokedexSkill(Clone)[1]/SkillName label \"Eight Trigrams\"");
        game.Do("click " + Info + "/QuestionBtn");
        game.WaitFor("introducebk/Panel/Label label \"The hero of a chaotic age.\"");
        game.Do("click " + Second + "UICardIntroduceView(Clone)/Closebtn");
    }
}

// The card list's order (level, then fighting power, highest first), kept when the server changes a card.
[Collection("Config")]
public class CardDataTests
{
    /// <summary>
    /// Every card is Cane, so the Cane view holds all four cards.
    /// </summary>
    static CardVo Card(long id, int level, int fighting) => new CardVo { cardId = id, level = level, fighting = fighting, career = ECareerType.Cane };

    [Fact]
    public void ChangedCardsKeepTheirPlaceByLevelThenFighting()
    {
        var cards = new UICardDataMgr();
        cards.SetCardData(new List<CardVo> { Card(1, 2, 900), Card(2, 3, 100), Card(3, 2, 1000), Card(4, 1, 50) });
        // Sorted by level, then fighting, highest first. Card 2 (level 3) comes first, then card 3
        // (level 2, 1000) and card 1 (level 2, 900), then card 4 (level 1).
        Assert.Equal(new long[] { 2, 3, 1, 4 }, cards.cardAllList.ConvertAll(c => c.cardId));
        cards.GetByCareerList(EUICareerType.Cane);
        // Card 4 becomes level 2 with 950 fighting, so it moves between card 3 (1000) and card 1
        // (900), giving 2, 3, 4, 1.
        cards.ChangeCard(Card(4, 2, 950), false);
        Assert.Equal(new long[] { 2, 3, 4, 1 }, cards.cardLibliryList.ConvertAll(c => c.cardId));
        // The probe has level and fighting 0, yet index 3, card 1's place in the list, is
        // expected.
        Assert.Equal(3, cards.GetCardLibliryIndex(Card(1, 0, 0)));
        // In the new order, the card after card 3 is card 4.
        Assert.Same(cards.GetCard(4), cards.GetCardLibliryNextIndex(cards.GetCard(3)));
    }
}
