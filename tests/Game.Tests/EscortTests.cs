using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xunit;

// Escort from the main city's escort button, through the host and the game-server stand-in.
public class EscortTests
{
    const string Escort = "UIFirstPanelRoot/UIEscortPanel(Clone)/";
    const string Cars = Escort + "cheduiPanel/Grid/PART_HusongChe(Clone)";

    static List<string> Requests()
    {
        var got = new List<string>();
        GameSession.Server.Log += line => { if (line.StartsWith("tcp <- CONVOY")) lock (got) got.Add(line.Substring(7)); };
        return got;
    }

    const string Button = "UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Husong";

    static string Open(GameSession game)
    {
        game.Click(Button);
        return game.WaitFor(Cars + "[1]/Particle System");
    }

    [Fact]
    public void RefreshChooseACarPresetTheTeamStartFollowTheLogAndTakeTheReward()
    {
        List<string> got = Requests();
        using (GameSession game = GameSession.MainCity())
        {
            string screen = Open(game);
            Assert.Contains(Cars + "[0]/BType/chensheng1", screen);
            Assert.Contains("LootTimes/Label label \"3/3\"", screen);
            game.Do("click " + Escort + "gongnengPanel/Refresh");
            game.WaitFor(Cars + "[0]/CType/chensheng1");

            game.Do("click " + Escort + "StarHusong");
            screen = game.WaitFor("MyCarListNum label \"My convoys: 0/1\"");
            Assert.Contains("PART_CheType(Clone)[1]/Name/Label label \"Silk cart\"", screen);
            Assert.Contains("PART_CheType(Clone)[0]/goods/TimeLabel/Label label \"00:30:00\"", screen);
            Assert.Contains("PART_CheType(Clone)[0]/YunsongBtn/CostD/Label label \"Free\"", screen);
            game.Do("click UIFirstPanelRoot/UIEscortChooseCarPanel(Clone)/Panel/xuancheGrid/PART_CheType(Clone)[0]/YunsongBtn");
            const string Preset = "UIFirstPanelRoot/UIPresetTeamEscortPanel(Clone)/";
            game.Click(Preset + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.WaitFor("CardGrid/PART_Card[0]/Level/Label label \"LV 5\"");
            game.Do("click " + Preset + "PART_Buttom/Guide_Fight_FightBtn");
            game.WaitFor("/AType/chensheng2");
            lock (got) Assert.Contains("CONVOY(21)/5 {\"type\":1,\"cardId\":[1]}", got);

            game.Do("click " + Escort + "LookLog");
            game.WaitFor("Panel/cel/PART_Event(Clone)/Label label \"Sun Quan robbed your convoy of 60 gold\"");
            game.Do("click UISecondaryPanelRoot/UIEscortEventPanel(Clone)/CloseBtn");
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.WaitFor(Escort, shown: false);
            game.Click(Button);
            game.WaitFor("baoxiang/Label label \"1\"");
            game.Do("click " + Escort + "gongnengPanel/baoxiang/xiangBtn");
            Assert.Contains("GoldVal label \"12445\"", game.WaitFor("baoxiang/Label label \"0\""));
            lock (got) Assert.Contains("CONVOY(21)/3 {\"convoyId\":\"c1\"}", got);
        }
    }

    [Fact]
    public void LootAnotherEscortWithAPresetTeamAndSeeTheFightResult()
    {
        List<string> got = Requests();
        using (GameSession game = GameSession.MainCity())
        {
            Open(game);
            game.Do("click " + Cars + "[1]");
            game.WaitFor("label \"This convoy is under protection\"");
            game.Do("click " + Cars + "[0]");
            const string Loot = "UIFirstPanelRoot/UIEscortLootPanel(Clone)/";
            string screen = game.WaitFor(Loot + "Enemy/DIPlayer/NameLabel label \"Sun Quan\"");
            Assert.Contains("Enemy/FightLabel/Label label \"2700\"", screen);
            Assert.Contains("Expect/Num label \"300\"", screen);

            game.Do("click " + Loot + "Our/SetBtn");
            const string Preset = "UIFirstPanelRoot/UIPresetTeamPanel(Clone)/";
            game.Click(Preset + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click " + Preset + "CardLibrary/Scroll View/Grid/Guide_Card_CardItem1");
            game.Do("click " + Preset + "PART_Buttom/Guide_Fight_FightBtn");
            game.WaitFor(Loot + "Our/Grid/PART_Card(Clone)[1]");
            game.Do("click " + Loot + "StarHusong");

            const string Fight = "UISecondaryPanelRoot/UIEscortFightPanel(Clone)/";
            game.Click(Fight + "skipBtn");
            game.WaitFor("ContainerVictory/CoinIcon/Label label \"+60\"");
            lock (got) Assert.Contains("CONVOY(21)/2 {\"convoyId\":\"c101\",\"cardList\":[1,2]}", got);
            game.Do("click " + Fight + "WinOrLost/SpriteBtn");
            screen = game.WaitFor(Fight, shown: false);
            Assert.Contains("LootTimes/Label label \"[ff0000]2[-]/3\"", screen);
            Assert.DoesNotContain("/BType/", screen);
        }
    }
}

// The escort rules the screens rest on, on the game's own data manager and tables.
[Collection("Config")]
public class EscortRuleTests
{
    static EscortRuleTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    [Fact]
    public void OnlyFinishedConvoysCanBeRewardedAndACarReadsItsTypeFromTheTable()
    {
        TimerManager.serviceTime = 1000000;
        var info = new UIEscortNetVo.ConvoyInfoSVo();
        info.myConvoyList.Add(new UIEscortNetVo.GameConvoySVo { convoyId = "done", typeId = 2, finishTime = 1000000 });
        info.myConvoyList.Add(new UIEscortNetVo.GameConvoySVo { convoyId = "going", finishTime = 1000001 });
        Assert.Equal(new[] { "done" }, info.CanGetList.ConvertAll(a => a.convoyId));

        EscortCfg silk = info.CanGetList[0].Cfg;
        Assert.Equal(EscortType.BType, silk.type);
        Assert.Equal(300, silk.itemNum);
        Assert.Null(info.myConvoyList[1].Cfg);
    }
}
