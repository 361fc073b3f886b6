/*
 * Plays both sides of an escort from the main city: sending one's own convoy and looting
 * another's. Open starts a session, presses the escort button and waits until the second car is
 * drawn, so both tests begin on a full car list. Each test opens its log before the session and
 * checks CONVOY requests at points within the flow.
 */
using System.Collections.Generic;
using Xunit;

// Escort from the main city's escort button, through the host and the game-server stand-in.
public class EscortTests
{
    const string E = "UIFirstPanelRoot/UIEscortPanel(Clone)/", Cars = E + "cheduiPanel/Grid/PART_HusongChe(Clone)";
    const string Husong = "UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Husong";
    const string Library = "CardLibrary/Scroll View/Grid/Guide_Card_CardItem", Fight = "PART_Buttom/Guide_Fight_FightBtn";

    static GameSession Open()
    {
        GameSession game = GameSession.MainCity();
        game.Click(Husong);
        game.WaitFor(Cars + "[1]/Particle System");
        return game;
    }

    [Fact]
    public void RefreshChooseACarPresetTheTeamStartFollowTheLogAndTakeTheReward()
    {
        List<string> got = Requests.Listen();
        using (GameSession game = Open())
        {
            // Car [0] starts B-type with 3 of 3 loots, and Refresh turns it C-type.
            Assert.Contains("LootTimes/Label label \"3/3\"", game.WaitFor(Cars + "[0]/BType/chensheng1"));
            game.Do("click " + E + "gongnengPanel/Refresh");
            game.WaitFor(Cars + "[0]/CType/chensheng1");
            game.Do("click " + E + "StarHusong");
            string screen = game.WaitFor("MyCarListNum label \"My convoys: 0/1\"");
            Assert.Contains("(Clone)[1]/Name/Label label \"Silk cart\"", screen);
            // The first car type costs nothing, so choosing it goes straight to the team panel.
            Assert.Contains("(Clone)[0]/YunsongBtn/CostD/Label label \"Free\"", screen);
            game.Do("click UIFirstPanelRoot/UIEscortChooseCarPanel(Clone)/Panel/xuancheGrid/PART_CheType(Clone)[0]/YunsongBtn");
            const string P = "UIFirstPanelRoot/UIPresetTeamEscortPanel(Clone)/";
            game.Click(P + Library + "0");
            // Card 0 is placed at LV 5. Fight then starts the convoy with type 1 and card 1.
            game.WaitFor("CardGrid/PART_Card[0]/Level/Label label \"LV 5\"");
            game.Do("click " + P + Fight);
            game.WaitFor("/AType/chensheng2");
            Requests.Asked(got, "CONVOY(21)/", "5 {\"type\":1,\"cardId\":[1]}");

            game.Do("click " + E + "LookLog");
            game.WaitFor("PART_Event(Clone)/Label label \"Sun Quan robbed your convoy of 60 gold\"");
            game.Do("click UISecondaryPanelRoot/UIEscortEventPanel(Clone)/CloseBtn");
            // Going home closes the escort panel, and opening it again shows a chest count of 1.
            // Taking the chest drops the count to 0, shows 12445 gold and sends convoy c1.
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.WaitFor(E, shown: false);
            game.Click(Husong);
            game.WaitFor("baoxiang/Label label \"1\"");
            game.Do("click " + E + "gongnengPanel/baoxiang/xiangBtn");
            Assert.Contains("GoldVal label \"12445\"", game.WaitFor("baoxiang/Label label \"0\""));
            Requests.Asked(got, "CONVOY(21)/", "3 {\"convoyId\":\"c1\"}");
        }
    }

    [Fact]
    public void LootAnotherEscortWithAPresetTeamAndSeeTheFightResult()
    {
        List<string> got = Requests.Listen();
        using (GameSession game = Open())
        {
            // Car [1] is protected and refuses looting, so car [0] is the target. It shows enemy
            // power 2700 and an expected 300.
            game.Do("click " + Cars + "[1]");
            game.WaitFor("label \"This convoy is under protection\"");
            game.Do("click " + Cars + "[0]");
            const string L = "UIFirstPanelRoot/UIEscortLootPanel(Clone)/", P = "UIFirstPanelRoot/UIPresetTeamPanel(Clone)/";
            string screen = game.WaitFor(L + "Enemy/DIPlayer/NameLabel label \"Sun Quan\"");
            Assert.Contains("Enemy/FightLabel/Label label \"2700\"", screen);
            Assert.Contains("Expect/Num label \"300\"", screen);
            game.Do("click " + L + "Our/SetBtn");
            game.Click(P + Library + "0");
            // Two cards are picked, so the loot panel lists a second card before the start.
            game.Do("click " + P + Library + "1");
            game.Do("click " + P + Fight);
            game.WaitFor(L + "Our/Grid/PART_Card(Clone)[1]");
            game.Do("click " + L + "StarHusong");

            const string F = "UISecondaryPanelRoot/UIEscortFightPanel(Clone)/";
            // Skipping the fight leads to the victory screen with +60 coins. Only the start of the
            // loot request body is matched, down to card 1.
            game.Click(F + "skipBtn");
            game.WaitFor("ContainerVictory/CoinIcon/Label label \"+60\"");
            Requests.Has(got, "CONVOY(21)/", "2 {\"convoyId\":\"c101\",\"cardList\":[1,");
            game.Do("click " + F + "WinOrLost/SpriteBtn");
            screen = game.WaitFor(F, shown: false);
            // Loots left fall to 2 of 3 and are shown in a red tag, and the looted B-type car is
            // no longer listed.
            Assert.Contains("LootTimes/Label label \"[ff0000]2[-]/3\"", screen);
            Assert.DoesNotContain("/BType/", screen);
        }
    }
}
