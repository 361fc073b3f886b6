/*
 * Drives whole battles through a `GameSession` by clicking UI paths and matching lines of the
 * screen dump. It also watches the game server's request log, which a static handler collects into
 * one shared list. `WaitFor`, `ClickUntil` and `OnTile` poll with timeouts, so the tests follow
 * the game's pace rather than fixed sleeps. In these logs the "<-" lines hold the game's requests,
 * such as moves and attacks, and the "->" lines hold replies such as a new wave or a result.
 * `BattleRules` calls the pathing, move-range and element code in process on a map built by
 * `Acting`.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using battle;
using Xunit;

// Battles through the host and the stand-in: the new player's first fight after the world view, a copy's fight from the
// preset team (skipped, or played by tapping the map's tiles and cards), a replay from the ranked arena's records.
// A branch stage of two waves, a guild boss fight, the battle courses from the main city and the battle menu, and the
// terrain effect of the tile the acting card stands on (green at 1,5).
public class BattleTests
{
    /// <summary>
    /// Screen path prefix of the battle HUD's top-right buttons (settings, chat, auto).
    /// </summary>
    const string Set = "UITopBarPanelRoot/UIBattleFiexdPanel(Clone)/UI_BattleSet/Grid/";
    /// <summary>
    /// Screen path prefix of the acting card's action buttons (idle, move and the skill buttons
    /// under "3Battom").
    /// </summary>
    const string Action = "UITopBarPanelRoot/UIBattleFiexdPanel(Clone)/UI_BattleAction/BJD/";
    /// <summary>
    /// Holds every line the server logs for the life of the process. `Logged` and `Sent` search all
    /// of it, so a match may come from any point since the handler was attached.
    /// </summary>
    static readonly List<string> requests = new List<string>();

    static BattleTests()
    {
        // Both the append and each search take the list's lock, so lines arriving while a test
        // searches do not corrupt the list.
        GameSession.Server.Log += line => { lock (requests) requests.Add(line); };
    }

    /// <summary>
    /// True only if some logged line equals the text exactly. Use it for whole request lines such
    /// as a full move path.
    /// </summary>
    static bool Logged(string line)
    {
        lock (requests) return requests.Contains(line);
    }

    /// <summary>
    /// Substring match, e.g. `Sent("\"cardId\":201,\"skillId\":9003,\"dhp\":90,")` finds that
    /// fragment inside a longer damage payload.
    /// </summary>
    internal static bool Sent(string part)
    {
        lock (requests) return requests.Exists(l => l.Contains(part));
    }

    /// <summary>Waits until the stand-in got or sent the line.</summary>
    static void WaitForServer(string line)
    {
        // Polls every 200 ms for up to 60 s. On timeout it throws, naming the line that never
        // came.
        DateTime end = DateTime.Now.AddSeconds(60);
        while (!Logged(line))
        {
            if (DateTime.Now > end) throw new TimeoutException("the server never logged " + line);
            Thread.Sleep(200);
        }
    }

    /// <summary>Clicks until it is done: result panels close only after a while, and the action buttons wait for the move tiles.</summary>
    internal static void ClickUntil(GameSession game, string path, Func<bool> done)
    {
        game.WaitFor(path);
        // `done` is checked before each click, so nothing is clicked if it already holds.
        // Otherwise the path is clicked every 300 ms for up to 30 s, and the timeout message
        // carries a screen dump.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            if (DateTime.Now > end) throw new TimeoutException("clicking " + path + " did nothing:\n" + game.Screen());
            game.Do("click " + path);
            Thread.Sleep(300);
        }
    }

    /// <summary>Picks the acting card's skill button (taps count once its move tiles show).</summary>
    internal static void Choose(GameSession game, string button)
    {
        // The button counts as chosen once the screen shows its "SelectedSprite" child, e.g.
        // "Guide_AttackSkillBtn/SelectedSprite".
        ClickUntil(game, Action + "3Battom/" + button, () => game.Screen().Contains(button + "/SelectedSprite"));
    }

    /// <summary>Starts the fight at once from the ready screen, which shows the win condition.</summary>
    static string ReadyFight(GameSession game)
    {
        // Every fight started through this helper must show the 30-round "defeat all enemies"
        // condition.
        Assert.Contains("Condition label \"Defeat all enemies within 30 rounds", game.WaitFor("UIReadyFightPanel(Clone)/ReadyFight"));
        game.Do("click UISecondaryPanelRoot/UIReadyFightPanel(Clone)/ReadyFight");
        // Returns the screen taken once the ready panel is gone, which is the first battle HUD.
        // Callers assert on it, for example the round counter.
        return game.WaitFor("UIReadyFightPanel", shown: false);
    }

    /// <summary>The path of the object on the battle map whose line holds the text, once the screen shows it at the tile ("x,z").</summary>
    internal static string OnTile(GameSession game, string text, string tile)
    {
        // Polls the screen every 200 ms for up to 30 s.
        DateTime end = DateTime.Now.AddSeconds(30);
        string line;
        // Picks the first screen line that contains the text and ends in " at " plus the tile.
        while ((line = Array.Find(game.Screen().Split('\n'), l => l.Contains(text) && l.EndsWith(" at " + tile))) == null)
        {
            if (DateTime.Now > end) throw new TimeoutException("the map never showed " + text + " at " + tile + ":\n" + game.Screen());
            Thread.Sleep(200);
        }
        // Strips the " at x,z" suffix: for tile "2,2" that is 4 + 3 = 7 characters, leaving only
        // the object's path, which can then be clicked.
        return line.Substring(0, line.Length - tile.Length - 4);
    }

    /// <summary>The battle menu's first tab, where the minimap marks the tiles that cards stand on (1,2 is [1], 3,3 is [14]); the menu is closed again.</summary>
    static string MenuMap(GameSession game)
    {
        // The minimap is read while the menu is open. The menu is then closed and its panel waited
        // out, so the caller returns to a live battle HUD.
        const string Menu = "UISecondaryPanelRoot/UIBattleMenuPanel(Clone)/";
        game.Click(Set + "SetBtn");
        string screen = game.WaitFor(Menu + "Tap1/MiniMap");
        game.Do("click " + Menu + "ReturnGameBtn");
        game.WaitFor("UIBattleMenuPanel", shown: false);
        return screen;
    }

    /// <summary>The first card, standing next to the enemy's at 2,1, attacks it once the fight starts.</summary>
    internal static void Win(GameSession game, string enemy, string damage)
    {
        // Finds the enemy at 2,1, then clicks its map object until a damage fragment matching
        // `damage` has been sent.
        string card = OnTile(game, enemy, "2,1");
        Choose(game, "Guide_AttackSkillBtn");
        ClickUntil(game, card, () => Sent(damage));
    }

    /// <summary>The record screen shows the reward, then the battle is left until the screen it came from is back.</summary>
    internal static void LeaveRecord(GameSession game, string reward, Func<bool> back)
    {
        // Waits for the reward item in the record's item grid before leaving. `back` decides when
        // the screen has returned, e.g. the main scene.
        game.WaitFor("UIBattleRecodePanel(Clone)/ContainerItems/Grid/" + reward);
        ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", back);
    }

    /// <summary>
    /// Opens the story copy, puts the first library card in the preset team, starts the fight and
    /// confirms the dialog. Callers go on to the ready screen or to the skip panel.
    /// </summary>
    static void CopyFightFromThePresetTeam(GameSession game)
    {
        game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_CopyBtn");
        game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
        game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
        game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
        game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
    }

    /// <summary>
    /// Branch stage 1 has two waves: the first enemy (201) falls to one active skill, then wave 2
    /// brings 202.
    /// </summary>
    [Fact]
    public void BranchFightsSecondWaveComesWhenTheFirstFallsAndItsFallWins()
    {
        using (var game = GameSession.MainCity())
        {
            game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_CopyBtn");
            game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_BranchEnter1");
            game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
            ReadyFight(game);
            OnTile(game, "ID(201)", "2,2");
            // The active-skill button is clicked until the server has a 90-damage hit on card 201
            // with skill 9003.
            ClickUntil(game, Action + "3Battom/Guide_ActiveSkillBtn", () => Sent("\"cardId\":201,\"skillId\":9003,\"dhp\":90,"));
            // No request may carry a null entry in our army.
            Assert.False(Sent("\"ourarmy\":[null]"));
            // The server's reply announcing wave 2 must come after the first wave falls.
            WaitForServer("tcp -> Battle(6)/10012 {\"wave\":2}");
            // Once the selection flag is at 1,5, card 201 must be gone from the whole screen.
            Assert.DoesNotContain("ID(201)", game.WaitFor("BattleTargetFlag(Clone)/actorSelect at 1,5"));
            string enemy = OnTile(game, "ID(202)", "2,5");
            Choose(game, "Guide_ActiveSkillBtn");
            ClickUntil(game, enemy, () => Sent("\"cardId\":202,\"skillId\":9002,\"dhp\":120,"));
            // The 800-item reward shows, and leaving the record returns to the main city scene.
            LeaveRecord(game, "PART_Item(Clone)/ItemNum label \"800\"", () => game.Screen().StartsWith("scene Main"));
        }
    }

    [Fact]
    public void CoursesArePagedFromTheMainCityAndTheBattleMenuWhereTheActingCardsTerrainShows()
    {
        // Course pages are opened twice: from the main city's course button, and from tab 3 of the
        // battle menu.
        const string Course = "UISecondaryPanelRoot/UIBattleCoursePanel(Clone)/", Menu = "UISecondaryPanelRoot/UIBattleMenuPanel(Clone)/";
        using (var game = GameSession.MainCity())
        {
            game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/CourseBtn");
            // Page 1 has no left button; after one right click, page 2 shows one.
            Assert.DoesNotContain(Course + "Btn/LiftBtn", game.WaitFor(Course + "Panel/PART_Course_1(Clone)"));
            game.Do("click " + Course + "Btn/RightBtn");
            Assert.Contains(Course + "Btn/LiftBtn", game.WaitFor(Course + "Panel/PART_Course_2(Clone)"));
            game.Do("click " + Course + "BattleCourse_CloseBtn");
            game.WaitFor("UIBattleCoursePanel", shown: false);

            CopyFightFromThePresetTeam(game);
            ReadyFight(game);
            // This terrain effect object shows while the first acting card acts on its tile.
            game.WaitFor("HTerrainEffectPanel/FX_shuxing03(Clone)");
            game.Do("click " + Action + "Guide_IdleBtn");
            game.WaitFor("BattleTargetFlag(Clone)/actorSelect at 1,2");
            // After Idle passes the turn to the card at 1,2, the effect must disappear.
            game.WaitFor("FX_shuxing03", shown: false);
            game.Click(Set + "SetBtn");
            game.Click(Menu + "TapBtn/Btn3");
            // Tab 3 starts on page 1 with no left button.
            Assert.DoesNotContain(Menu + "Tap3/LorRbtn/L_Btn", game.WaitFor(Menu + "Tap3/Panel/PART_Course_1(Clone)"));
            game.Do("click " + Menu + "Tap3/LorRbtn/R_Btn");
            // On page 2, tab 1's exit button is absent from the screen.
            Assert.DoesNotContain("Tap1/ExitBtn", game.WaitFor(Menu + "Tap3/Panel/PART_Course_2(Clone)"));
        }
    }

    [Fact]
    public void GuildBossFightEndsWithTheDamageDealtAndTheLastBlow()
    {
        // Founds a guild named Wei, calls its boss for 500 honor, and kills it with one attack.
        const string Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)/", Boss = "UIFirstPanelRoot/UIGuildBossPanel(Clone)/CenterPart/";
        using (var game = GameSession.MainCity())
        {
            game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Guild");
            game.Click("UIFirstPanelRoot/UIGuildJoinPanel(Clone)/CreateGuildBtn");
            game.Do("type UISecondaryPanelRoot/UIGuildCreatePanel(Clone)/InputName Wei");
            game.Do("click UISecondaryPanelRoot/UIGuildCreatePanel(Clone)/ChuanGuildBtn");
            game.Click(Dialog + "Grid/Btn_0");
            game.WaitFor("label \"Guild founded\"");
            game.Do("click " + Dialog + "Close");
            game.Click("UIFirstPanelRoot/UIGuildPanel(Clone)/TapBtnPanel/Grid/Btn4");
            game.Click("UIFirstPanelRoot/UIGuildActivityPanel(Clone)/Grid/GBoss");
            game.WaitFor("Call/NeedRongyao label \"Honor needed: 500\"");
            game.Do("click " + Boss + "Call/CallBtn");
            game.Click(Dialog + "Grid/Btn_0");
            game.Click(Boss + "Fight/CallBtn");
            game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
            // No `ReadyFight` here: the test waits directly for the boss (401) at 2,5 on the map.
            string boss = OnTile(game, "ID(401)", "2,5");
            Choose(game, "Guide_AttackSkillBtn");
            // Clicks the boss until the server has the 1200-damage hit with skill 9001.
            ClickUntil(game, boss, () => Sent("\"cardId\":401,\"skillId\":9001,\"dhp\":1200,"));
            // The result dialog reports the same 1200 damage and names the card that struck the
            // last blow.
            string screen = game.WaitFor("Label label \"You dealt 1200 damage to Yellow Turban Brute");
            Assert.Contains("Xiahou Dun struck the last blow on Yellow Turban Brute", screen);
            game.Do("click UIDialogPanelRoot/UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            // Closing the dialog returns to the guild boss panel.
            game.WaitFor("UIGuildBossPanel(Clone)/GuildBoss");
        }
    }

    [Fact]
    public void PlayerMovesACardByTappingATileAndAttacksTheEnemyCard()
    {
        using (var game = GameSession.MainCity())
        {
            CopyFightFromThePresetTeam(game);
            ReadyFight(game);
            // Idle ends the first card's turn, so card 102 at 1,2 acts next.
            game.Do("click " + Action + "Guide_IdleBtn");
            game.WaitFor("BattleTargetFlag(Clone)/actorSelect at 1,2");
            // Before the move, minimap cell [1] (tile 1,2) holds a character.
            Assert.Contains("PART_minimap(Clone)[1]/Character", MenuMap(game));
            game.Do("click " + Action + "Button/Guide_MoveBtn");
            // A tap on the highlighted tile at 3,3 must send a move request with the path 1,2 →
            // 2,2 → 2,3 → 3,3.
            ClickUntil(game, OnTile(game, "Quad(Clone)", "3,3"), () => Logged("tcp <- Battle(6)/1 {\"groupId\":1,\"cardId\":102,\"paths\":[{\"x\":1,\"y\":2},{\"x\":2,\"y\":2},{\"x\":2,\"y\":3},{\"x\":3,\"y\":3}],\"isMove\":true}"));
            game.WaitFor("ID(102)_组(1) at 3,3");
            string map = MenuMap(game);
            // After the move, the character sits in cell [14] (3,3) and has left cell [1].
            Assert.Contains("PART_minimap(Clone)[14]/Character", map);
            Assert.DoesNotContain("PART_minimap(Clone)[1]/Character", map);
            game.Do("click " + Action + "3Battom/Guide_AttackSkillBtn");
            // The enemy card at 4,3 is tapped until the attack request targets 4,3, and a 90
            // damage number shows.
            ClickUntil(game, OnTile(game, "ID(201)", "4,3"), () => Logged("tcp <- Battle(6)/2 {\"attacks\":[{\"cardId\":102,\"skillType\":1,\"attackType\":1}],\"x\":4,\"y\":3,\"groupId\":1}"));
            game.WaitFor("BitmapFont label \"90\"");
        }
    }

    [Fact]
    public void ASuperSkillShowsItsCutInWhileTheMapHidesThenHitsAndTheEnemyPlays()
    {
        using (var game = GameSession.MainCity())
        {
            CopyFightFromThePresetTeam(game);
            ReadyFight(game);
            game.Do("click " + Action + "Guide_IdleBtn");
            game.WaitFor("BattleTargetFlag(Clone)/actorSelect at 1,2");
            // The super skill (skillType 4) goes out with the card's own tile 1,2 as its target
            // point.
            ClickUntil(game, Action + "3Battom/Guide_SuperSkillBtn", () => Logged("tcp <- Battle(6)/2 {\"attacks\":[{\"cardId\":102,\"skillType\":4,\"attackType\":1}],\"x\":1,\"y\":2,\"groupId\":1}"));
            // While the cut-in panel shows, the 120 damage number must not be on screen yet.
            Assert.DoesNotContain("BitmapFont label \"120\"", game.WaitFor("UISecondaryPanelRoot/UIBattleBigSuperPanel(Clone)/Attacker/HeroBigTexture"));
            game.WaitFor("UIBattleBigSuperPanel", shown: false);
            // The hit lands only after the cut-in hides.
            game.WaitFor("BitmapFont label \"120\"");
            // The enemy's turn follows, and 201 appears at 2,2.
            OnTile(game, "ID(201)", "2,2");
        }
    }

    [Fact]
    public void NewPlayerFightsCopyOneAfterTheWorldViewThenGivesUpTheNext()
    {
        // A fresh session starts at language selection instead of the main city.
        using (var game = new GameSession())
        {
            game.Click("UIFirstPanelRoot/UISelectLanguagePanel(Clone)/Panel/Grid/PART_Language(Clone)[1]");
            game.Do("click UIFirstPanelRoot/UISelectLanguagePanel(Clone)/ConfirmBtn");
            game.Click("UIFixedPanelRoot/UiLoginNoticePanel(Clone)/ConfirmBtn");
            game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
            game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/UserInput newbie");
            game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/PasswordInput 123456");
            game.Do("click UISecondaryPanelRoot/UILoginAccountPanel(Clone)/LoginBtn");
            // Re-choosing and logging in again leads to role creation for the new account.
            game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/ReChoice");
            game.Do("click UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
            game.WaitFor("UICreateRolePanel(Clone)/CreateBtn");
            game.Do("type UISecondaryPanelRoot/UICreateRolePanel(Clone)/NameInput Liu Bei");
            game.Do("click UISecondaryPanelRoot/UICreateRolePanel(Clone)/CreateBtn");
            // Closing the world view panel leads straight into the first copy's ready screen.
            game.Click("UI_Shijieguan(Clone)/Bottom/closed");

            // `ReadyFight` returns the HUD showing round 1 of 30.
            Assert.Contains("RoundNum label \"[ff0000]1[-]/30\"", ReadyFight(game));
            game.Do("click " + Set + "ChatBtn");
            game.Click(Set + "ChatBtn/ChatPlane/Scroll View/Grid/PART_Chat(Clone)[0]");
            // Picking the first chat line shows it as the player's chat bubble.
            game.WaitFor("PART_PlayerChat(Clone)/Label label \"Is that all?\"");

            game.Do("click " + Action + "Guide_IdleBtn");
            // The active skill button shows its skill-type sprite before it is used.
            game.WaitFor(Action + "3Battom/Guide_ActiveSkillBtn/skillType sprite 技能底1");
            // The active skill (skillType 2) is aimed at 1,2 and hits for 120.
            ClickUntil(game, Action + "3Battom/Guide_ActiveSkillBtn", () => Logged("tcp <- Battle(6)/2 {\"attacks\":[{\"cardId\":102,\"skillType\":2,\"attackType\":1}],\"x\":1,\"y\":2,\"groupId\":1}"));
            game.WaitFor("UIBattleDamagePanel/PART_Damage(Clone)/damagePrefab(Clone)/BitmapFont label \"120\"");
            // The enemy 201 then walks from 4,3 to 2,2 and hits back for 80.
            WaitForServer("tcp <- Battle(6)/1 {\"groupId\":2,\"cardId\":201,\"paths\":[{\"x\":4,\"y\":3},{\"x\":3,\"y\":3},{\"x\":2,\"y\":3},{\"x\":2,\"y\":2}],\"isMove\":true}");
            game.WaitFor("BitmapFont label \"80\"");

            game.WaitFor("RoundNum label \"[ff0000]2[-]/30\"");
            // In round 2, auto battle moves card 101 from 1,5 to 2,4 and wins.
            game.Do("click " + Set + "AutoBtn");
            WaitForServer("tcp <- Battle(6)/1 {\"groupId\":1,\"cardId\":101,\"paths\":[{\"x\":1,\"y\":5},{\"x\":2,\"y\":5},{\"x\":2,\"y\":4}],\"isMove\":true}");
            // The win panel shows 120 exp, a 180 damage label and level 5 on the balance card.
            string screen = game.WaitFor("UIBattleWinPanel(Clone)/ContainerCardEXP/Grid/PART_Balance_Card(Clone)/AddExp/Exp label \"120\"");
            Assert.Contains("BitmapFont label \"180\"", screen);
            Assert.Contains("LvLabel label \"LV 5\"", screen);
            // The record panel shows an item reward of 1000.
            Assert.Contains("ContainerItems/Grid/PART_Item(Clone)/ItemNum label \"1000\"", game.WaitFor("UIBattleRecodePanel(Clone)/ContainerItems"));
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", () => game.Screen().StartsWith("scene Main"));

            // Back in the main scene the copy panel is clicked directly, for a second fight that
            // is then given up.
            game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
            ReadyFight(game);
            game.Do("click " + Set + "SetBtn");
            game.Click("UISecondaryPanelRoot/UIBattleMenuPanel(Clone)/Tap1/ExitBtn");
            Assert.Contains("Label label \"Give up this battle?\"", game.WaitFor("UIDialogPanel(Clone)/Grid/Btn_0"));
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            // Giving up makes the server report group 2 as winner, with an empty card list and no
            // reward.
            WaitForServer("tcp -> Battle(6)/10010 {\"winnerGroup\":2,\"battleType\":1,\"isSweep\":false,\"cardList\":[],\"myReward\":{}}");
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleFailPanel(Clone)/Ascen/Grid/Poit_1", () => game.Screen().StartsWith("scene Main"));
        }
    }

    [Fact]
    public void CopyFightFromThePresetTeamIsSkippedAndARecordIsReplayed()
    {
        using (var game = GameSession.MainCity())
        {
            CopyFightFromThePresetTeam(game);
            // The battle start request for a copy battle must reach the server before the skip
            // button is used.
            WaitForServer("tcp <- Battle(6)/6 {\"battleType\":1,\"group\":[1],\"playerId\":0}");
            game.Click("UILoadingPanelRoot/UIBattleSkipPanel(Clone)/Top/Btn_Skip");
            // The trailing space matches a request 9 with any body.
            WaitForServer("tcp <- Battle(6)/9 ");
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", () => game.Screen().StartsWith("scene Main"));

            // The replay comes from the ranked arena's battle records, reached from the home
            // button.
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_JJCBtn");
            game.Click("UIFirstPanelRoot/UIJJCMenuPanel(Clone)/PaimingJJC");
            game.Click("UIFirstPanelRoot/UIJJCRankingPanel(Clone)/RecordBtn");
            game.Click("UISecondaryPanelRoot/UIJJCBattlefieldPanel(Clone)/BattlefieldPanel/Grid/PART_Battlefield(Clone)/BTns/rePlayBtn");
            // The replay ends with a one-button dialog naming the winner, while a 300 damage
            // number is on screen.
            Assert.Contains("Label label \"Sun Quan defeated Cao Cao\"", game.WaitFor("UIOneBtnDialogPanel(Clone)/Grid/Btn_0"));
            Assert.Contains("BitmapFont label \"300\"", game.Screen());
            game.Do("click UIDialogPanelRoot/UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor("scene Main");
        }
    }
}

/// <summary>The rules the battle's moves and damage rest on, in process on map 1 (6x6, barriers at 3,1 and 3,2, a hill at 5,5).</summary>
[Collection("Config")]
public class BattleRules
{
    /// <summary>
    /// Runs `ConfigTests`' static constructor first, so its setup is in place before these tests.
    /// </summary>
    static BattleRules() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    /// <summary>A copy battle on map 1 whose acting card stands at x,y with a movement of 2.</summary>
    static HBattleActorInfo Acting(int x, int y)
    {
        // One card in group 1 at x,y with movement 2 and jump 1, configured from card 9101.
        var card = new BattleCardVo { cardId = 1, baseCardId = 9101, groupId = 1, x = x, y = y, movement = 2, jump = 1, configSource = EConfigSource.Card };
        var wave = new BattleWageCardVo();
        wave.cardSVos.Add(card);
        // A main (copy) battle on scene 1 with one wave. The enemy group is empty, so the card is
        // the map's only role.
        var init = new BattleInitPushSVo { battleType = EBattleType.Main, battleSceneId = 1, currWave = 1, ourarmy = new BattleGroupSVo { groupId = 1 }, enemy = new BattleGroupSVo { groupId = 2 } };
        init.ourarmy.cardSVos.Add(wave);
        // Replaces the shared singleton's map each call, so each test calls `Acting` before
        // anything that reads the map.
        HBattleDataMgr.instance.mapInfo = new HBattleMapInfo(init);
        HBattleDataMgr.instance.SetActivityActor(HBattleDataMgr.instance.mapInfo.roleList[0], false);
        // The returned actor is the first role once it is made active.
        return HBattleDataMgr.instance.curActorInfo;
    }

    /// <summary>
    /// Formats a path as space-separated "x,y" tiles; an empty path gives "".
    /// </summary>
    static string Path(List<Point2> path) { return string.Join(" ", path.ConvertAll(p => p.x + "," + p.y)); }

    /// <summary>
    /// Defaults to the largest movement, so only terrain limits the path unless `movement` is
    /// given.
    /// </summary>
    static string Path(int x, int y, int tx, int ty, EActorCamp camp, float jump = 1, int movement = HAStar.MAX_MOVEMENT, bool ourPass = true, NodeType ally = NodeType.Empty)
    {
        var nodes = HBattleNodeUtil.instance.GetActorNodes();
        // Tile 1,2 takes the `ally` node type, Empty by default, to test passing through cards.
        nodes[1][2].type = ally;
        return Path(HAStar.SeekRoad(nodes, x, y, tx, ty, camp, jump, movement, ourPass));
    }

    [Fact]
    public void AStarGoesAroundBarriersAndHillsAndStopsAtTheMovement()
    {
        Acting(1, 1);
        // The barriers at 3,1 and 3,2 force a detour through 3,3. The path includes the start tile
        // 2,1.
        Assert.Equal("2,1 2,2 2,3 3,3 4,3 4,2 4,1", Path(2, 1, 4, 1, EActorCamp.Our));
        // With movement 2 the path stops after two steps, at 2,3, short of the goal.
        Assert.Equal("2,1 2,2 2,3", Path(2, 1, 4, 1, EActorCamp.Our, movement: 2));
        // The hill at 5,5 cannot be climbed with jump 1, so no path is found.
        Assert.Equal("", Path(5, 3, 5, 5, EActorCamp.Our));
        // With jump 2 the hill is reached.
        Assert.Equal("5,3 5,4 5,5", Path(5, 3, 5, 5, EActorCamp.Our, jump: 2));
    }

    [Fact]
    public void OnlyOwnCampPassesThroughItsCards()
    {
        Acting(1, 1);
        // Our camp walks straight through its own card at 1,2.
        Assert.Equal("1,1 1,2 1,3", Path(1, 1, 1, 3, EActorCamp.Our, ally: NodeType.Charactor));
        // The enemy camp must detour around that card.
        Assert.Equal("1,1 2,1 2,2 2,3 1,3", Path(1, 1, 1, 3, EActorCamp.Enemy, ally: NodeType.Charactor));
        // With `ourPass` false, our camp detours as well.
        Assert.Equal("1,1 2,1 2,2 2,3 1,3", Path(1, 1, 1, 3, EActorCamp.Our, ourPass: false, ally: NodeType.Charactor));
        // A card marked Enemy lets the enemy camp pass.
        Assert.Equal("1,1 1,2 1,3", Path(1, 1, 1, 3, EActorCamp.Enemy, ally: NodeType.Enemy));
    }

    [Fact]
    public void MoveTilesAreTheEndsOfPathsWithinTheMovement()
    {
        // From 2,2 with movement 2, neither the start tile nor the barriers at 3,1 and 3,2 appear.
        // 3,3 is reached in two steps via 2,3.
        var tiles = HBattleMoveUtil.GetMoveNode(Acting(2, 2)).ConvertAll(v => v.x + "," + v.y);
        // Sorted as strings, so the expected list is in lexical order.
        tiles.Sort();
        Assert.Equal(new[] { "1,1", "1,2", "1,3", "2,1", "2,3", "2,4", "3,3" }, tiles);
    }

    [Fact]
    public void ElementsRestrainInACircleAndLightAndDarkEachOther()
    {
        // The attacker's element comes first: water over fire gives +0.2, and the reverse gives
        // -0.2.
        Assert.Equal(0.2f, HMapAttributeMgr.instance.GetElementAttition(EElementType.Water, EElementType.Fire));
        Assert.Equal(-0.2f, HMapAttributeMgr.instance.GetElementAttition(EElementType.Fire, EElementType.Water));
        Assert.Equal(0.2f, HMapAttributeMgr.instance.GetElementAttition(EElementType.Thunder, EElementType.Water));
        Assert.Equal(0.2f, HMapAttributeMgr.instance.GetElementAttition(EElementType.Dark, EElementType.Light));
        // Unrelated elements give 0.
        Assert.Equal(0f, HMapAttributeMgr.instance.GetElementAttition(EElementType.Water, EElementType.Wood));
        // The restrain type is directional: wood on thunder has one, thunder on wood has none.
        Assert.Equal(EElementRestrainType.Wood_Thunder, HActorElementUtil.GetRestrainType(EElementType.Wood, EElementType.Thunder));
        Assert.Equal(EElementRestrainType.None, HActorElementUtil.GetRestrainType(EElementType.Thunder, EElementType.Wood));
    }
}
