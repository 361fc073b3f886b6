using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

// Battles through the host and the stand-in: the new player's first fight after the world view, a copy's fight from the
// preset team, a replay from the ranked arena's records.
public class BattleTests
{
    const string Set = "UITopBarPanelRoot/UIBattleFiexdPanel(Clone)/UI_BattleSet/Grid/";
    const string Action = "UITopBarPanelRoot/UIBattleFiexdPanel(Clone)/UI_BattleAction/BJD/";
    const string Damage = "UIBattleDamagePanel/PART_Damage(Clone)";
    static readonly List<string> requests = new List<string>();

    static BattleTests()
    {
        GameSession.Server.Log += line => { lock (requests) requests.Add(line); };
    }

    static bool Logged(string line)
    {
        lock (requests) return requests.Contains(line);
    }

    /// <summary>Waits until the stand-in got or sent the line.</summary>
    static void WaitForServer(string line)
    {
        DateTime end = DateTime.Now.AddSeconds(60);
        while (!Logged(line))
        {
            if (DateTime.Now > end) throw new TimeoutException("the server never logged " + line);
            Thread.Sleep(200);
        }
    }

    /// <summary>Clicks until it is done: result panels close only after a while, and the action buttons wait for the move tiles.</summary>
    static void ClickUntil(GameSession game, string path, Func<bool> done)
    {
        game.WaitFor(path);
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            if (DateTime.Now > end) throw new TimeoutException("clicking " + path + " did nothing:\n" + game.Screen());
            game.Do("click " + path);
            Thread.Sleep(300);
        }
    }

    /// <summary>Starts the fight at once from the ready screen, which shows the win condition.</summary>
    static string ReadyFight(GameSession game)
    {
        Assert.Contains("Condition label \"Defeat all enemies within 30 rounds", game.WaitFor("UIReadyFightPanel(Clone)/ReadyFight"));
        game.Do("click UISecondaryPanelRoot/UIReadyFightPanel(Clone)/ReadyFight");
        return game.WaitFor("UIReadyFightPanel", shown: false);
    }

    [Fact]
    public void NewPlayerFightsCopyOneAfterTheWorldViewThenGivesUpTheNext()
    {
        using (var game = new GameSession())
        {
            game.Click("UIFirstPanelRoot/UISelectLanguagePanel(Clone)/Panel/Grid/PART_Language(Clone)[1]");
            game.Do("click UIFirstPanelRoot/UISelectLanguagePanel(Clone)/ConfirmBtn");
            game.Click("UIFixedPanelRoot/UiLoginNoticePanel(Clone)/ConfirmBtn");
            game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
            game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/UserInput newbie");
            game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/PasswordInput 123456");
            game.Do("click UISecondaryPanelRoot/UILoginAccountPanel(Clone)/LoginBtn");
            game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/ReChoice");
            game.Do("click UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
            game.WaitFor("UICreateRolePanel(Clone)/CreateBtn");
            game.Do("type UISecondaryPanelRoot/UICreateRolePanel(Clone)/NameInput Liu Bei");
            game.Do("click UISecondaryPanelRoot/UICreateRolePanel(Clone)/CreateBtn");
            game.Click("UI_Shijieguan(Clone)/Bottom/closed");

            Assert.Contains("RoundNum label \"[ff0000]1[-]/30\"", ReadyFight(game));
            game.Do("click " + Set + "ChatBtn");
            game.Click(Set + "ChatBtn/ChatPlane/Scroll View/Grid/PART_Chat(Clone)[0]");
            game.WaitFor("PART_PlayerChat(Clone)/Label label \"Is that all?\"");

            game.Do("click " + Action + "Guide_IdleBtn");
            game.WaitFor(Action + "3Battom/Guide_ActiveSkillBtn/skillType sprite 技能底1");
            ClickUntil(game, Action + "3Battom/Guide_ActiveSkillBtn", () => Logged("tcp <- Battle(6)/2 {\"attacks\":[{\"cardId\":102,\"skillType\":2,\"attackType\":1}],\"x\":1,\"y\":2,\"groupId\":1}"));
            game.WaitFor(Damage + "/damagePrefab(Clone)/BitmapFont label \"120\"");
            WaitForServer("tcp <- Battle(6)/1 {\"groupId\":2,\"cardId\":201,\"paths\":[{\"x\":4,\"y\":3},{\"x\":3,\"y\":3},{\"x\":2,\"y\":3},{\"x\":2,\"y\":2}],\"isMove\":true}");
            game.WaitFor("BitmapFont label \"80\"");

            game.WaitFor("RoundNum label \"[ff0000]2[-]/30\"");
            game.Do("click " + Set + "AutoBtn");
            WaitForServer("tcp <- Battle(6)/1 {\"groupId\":1,\"cardId\":101,\"paths\":[{\"x\":1,\"y\":5},{\"x\":2,\"y\":5},{\"x\":2,\"y\":4}],\"isMove\":true}");
            string screen = game.WaitFor("UIBattleWinPanel(Clone)/ContainerCardEXP/Grid/PART_Balance_Card(Clone)/AddExp/Exp label \"120\"");
            Assert.Contains("BitmapFont label \"180\"", screen);
            Assert.Contains("LvLabel label \"LV 5\"", screen);
            Assert.Contains("ContainerItems/Grid/PART_Item(Clone)/ItemNum label \"1000\"", game.WaitFor("UIBattleRecodePanel(Clone)/ContainerItems"));
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", () => game.Screen().StartsWith("scene Main"));

            game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
            ReadyFight(game);
            game.Do("click " + Set + "SetBtn");
            game.Click("UISecondaryPanelRoot/UIBattleMenuPanel(Clone)/Tap1/ExitBtn");
            Assert.Contains("Label label \"Give up this battle?\"", game.WaitFor("UIDialogPanel(Clone)/Grid/Btn_0"));
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            WaitForServer("tcp -> Battle(6)/10010 {\"winnerGroup\":2,\"battleType\":1,\"isSweep\":false,\"cardList\":[],\"myReward\":{}}");
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleFailPanel(Clone)/Ascen/Grid/Poit_1", () => game.Screen().StartsWith("scene Main"));
        }
    }

    [Fact]
    public void CopyFightFromThePresetTeamIsSkippedAndARecordIsReplayed()
    {
        using (var game = GameSession.MainCity())
        {
            game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_CopyBtn");
            game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
            game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
            game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            game.Click("UILoadingPanelRoot/UIBattleSkipPanel(Clone)/Top/Btn_Skip");
            WaitForServer("tcp <- Battle(6)/9 ");
            ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", () => game.Screen().StartsWith("scene Main"));

            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_JJCBtn");
            game.Click("UIFirstPanelRoot/UIJJCMenuPanel(Clone)/PaimingJJC");
            game.Click("UIFirstPanelRoot/UIJJCRankingPanel(Clone)/RecordBtn");
            game.Click("UISecondaryPanelRoot/UIJJCBattlefieldPanel(Clone)/BattlefieldPanel/Grid/PART_Battlefield(Clone)/BTns/rePlayBtn");
            Assert.Contains("Label label \"Sun Quan defeated Cao Cao\"", game.WaitFor("UIOneBtnDialogPanel(Clone)/Grid/Btn_0"));
            Assert.Contains("BitmapFont label \"300\"", game.Screen());
            game.Do("click UIDialogPanelRoot/UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor("scene Main");
        }
    }
}
