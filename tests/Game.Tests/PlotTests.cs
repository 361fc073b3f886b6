/*
 * Plays plots through a `GameSession`: level 2's plots before and after a won fight, then the
 * guide that leads back to the copy. It watches requests collected by `Requests.Listen`.
 * `ReadBlackScene` clicks through black-scene text. The editor test loads plots by file name,
 * plays, stops, and removes a step. `PlotRules` calls the plot and guide managers in process.
 */
using System.Collections.Generic;
using battle;
using Xunit;

// Plots through the host and the stand-in: level 2's plots around a won fight and the guide that follows it (account
// pupil, the only one below the guide's limit level that wins level 2 without skipping), and the plot editor's scene.
public class PlotTests
{
    const string Dialogue = "UIFixedPanelRoot/UIPlotDialoguePanel(Clone)/", Black = "UIFixedPanelRoot/UIPlotBlackScenePanel(Clone)/";
    const string Guide = "UIGuidePanelRoot/UIGuidePanel(Clone)/", Grid = "UIPlotEdit/Content/Scroll View/Grid/";

    /// <summary>Clicks through a black scene (a click shows the next line at once); it closes by itself after its last line.</summary>
    static void ReadBlackScene(GameSession game, string lastLine)
    {
        // Clicks until the last line shows, then waits for the panel to close by itself.
        BattleTests.ClickUntil(game, Black + "BlackScene", () => game.Screen().Contains("Text label \"" + lastLine + "\""));
        game.WaitFor("UIPlotBlackScenePanel", shown: false);
    }

    [Fact]
    public void LevelTwosPlotsPlayAroundTheWinAndTheGuideThenLeadsBackToTheCopy()
    {
        // Starts listening before the session starts, so no guide request is missed.
        List<string> requests = Requests.Listen();
        using (var game = GameSession.MainCity("pupil"))
        {
            game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_CopyBtn");
            game.Click("UIFirstPanelRoot/UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter");
            game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
            game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");

            string screen = game.WaitFor(Dialogue + "Left/LabelText label \"The Yellow Turbans are just ahead. Charge with me!\"");
            Assert.Contains(Dialogue + "Left/LabelName/Label label \"Xiahou Dun\"", screen);
            // The opening plot plays before the ready screen appears.
            Assert.DoesNotContain("UIReadyFightPanel", screen);
            game.Do("click " + Dialogue + "Bg");
            Assert.Contains("DialogueText(Clone)[0]/Text label \"In the first year of Zhongping, the Yellow Turbans rose.\"", game.WaitFor(Black + "Grid"));
            ReadBlackScene(game, "Cao's army marched to put them down.");
            game.Click("UISecondaryPanelRoot/UIReadyFightPanel(Clone)/ReadyFight");
            // Idling is all this fight needs before the win plot follows.
            game.Click("UITopBarPanelRoot/UIBattleFiexdPanel(Clone)/UI_BattleAction/BJD/Guide_IdleBtn");

            screen = game.WaitFor(Dialogue + "Right/LabelText label \"The rebels are routed. Well done, my lord!\"");
            Assert.Contains(Dialogue + "Right/LabelName/Label label \"Xu Chu\"", screen);
            // The win plot comes with the server request setting guide 9001.
            Requests.WaitFor(requests, "Role(2)/9 {\"guide\":\"9001\"}");
            game.Do("click " + Dialogue + "Bg");
            game.WaitFor(Black + "Grid");
            ReadBlackScene(game, "After this battle, Cao's army was feared far and wide.");
            game.WaitFor("UIBattleRecodePanel(Clone)/BattleRecode");
            BattleTests.ClickUntil(game, "UISecondaryPanelRoot/UIBattleRecodePanel(Clone)/BattleRecode", () => game.Screen().StartsWith("scene Main"));

            // After returning to the main city, the guide asks the player to open the copy map
            // while the copy panel is not yet shown.
            Assert.DoesNotContain("UICopyPanel", game.WaitFor(Guide + "Gukuang/Label label \"Victory! Tap here to open the copy map.\""));
            game.Do("click " + Guide + "Mask/CenterCircle");
            game.WaitFor(Guide + "Gukuang/Label label \"Tap here to enter the story stage.\"");
            Assert.Contains("UICopyPanel(Clone)/MapAndEnter/SroryMap/Guide_Copy_ThreadEnter", game.Screen());
            // The guide must not be cleared while it still points at the story stage.
            lock (requests) Assert.DoesNotContain("Role(2)/9 {\"guide\":\"0\"}", requests);
            game.Do("click " + Guide + "Mask/CenterCircle");
            Assert.DoesNotContain("UIGuidePanel(Clone)", game.WaitFor("UIPresetTeamPanel(Clone)"));
            // Guide 0 is sent only after the last guide tap opens the preset team panel.
            Requests.WaitFor(requests, "Role(2)/9 {\"guide\":\"0\"}");
            // No sound prefab may have failed to load during the whole run.
            Assert.DoesNotContain("Load Failed Prefabs/Sounds", game.Log);
        }
    }

    [Fact]
    public void TheEditorLoadsAPlotFromDataPlaysAndStopsIt()
    {
        using (var game = new GameSession(scene: "PlotEditor"))
        {
            game.WaitFor(Grid + "PlayButton/LoadButton");
            // The file name "9_9" names no plot, so Play only logs the editor's message.
            game.Do("type " + Grid + "CreateButton/FileName/Label 9_9");
            game.Do("click " + Grid + "PlayButton/LoadButton");
            game.Do("click " + Grid + "PlayButton");
            game.WaitForLog("请先加载一段剧情");

            game.Do("type " + Grid + "CreateButton/FileName/Label 2_1");
            game.Do("click " + Grid + "PlayButton/LoadButton");
            string screen = game.WaitFor(Grid + "Value/Input input \"plot_2_1_3a|plot_2_1_3b\"");
            // Plot 2_1's step shows our cards 9101 and 9102 and has no model field.
            Assert.Contains(Grid + "OurCardList/Input input \"9101,9102\"", screen);
            Assert.DoesNotContain(Grid + "ModelID", screen);
            game.Do("click " + Grid + "PlayButton");
            // Playing shows the dialogue along with a third actor HP bar.
            Assert.Contains("PART_BattleActorHp(Clone)[2]", game.WaitFor(Dialogue + "Left/LabelName/Label label \"夏侯惇\""));
            game.Do("click " + Grid + "PlayButton/StopButton");
            game.Do("click " + Dialogue + "Bg");
            screen = game.WaitFor("UIPlotDialoguePanel", shown: false);
            // Stopping and closing the dialogue leaves neither HP bars nor a black scene.
            Assert.DoesNotContain("PART_BattleActorHp", screen);
            Assert.DoesNotContain("UIPlotBlackScenePanel", screen);

            game.Do("type " + Grid + "CreateButton/FileName/Label 1_1");
            game.Do("click " + Grid + "PlayButton/LoadButton");
            game.Do("click " + Grid + "PlayButton");
            game.WaitFor("PART_BattleActorHp(Clone)[2]");
            // Plot 1_1 must play without a missing monster config or failed sound loads.
            Assert.DoesNotContain("Monster Config is null", game.Log);
            Assert.DoesNotContain("Load Failed Prefabs/Sounds", game.Log);

            game.Do("type " + Grid + "CreateButton/FileName/Label 2_1");
            game.Do("click " + Grid + "PlayButton/LoadButton");
            game.WaitFor(Grid + "Value/Input input \"plot_2_1_3a|plot_2_1_3b\"");
            game.Do("click " + Grid + "SaveOrderButton/RemoveOrderButton");
            // After `RemoveOrderButton` the grid shows step "plot_2_1_2" with camera focus on.
            Assert.Contains(Grid + "CameraFocus/CheckBox toggle on", game.WaitFor(Grid + "Value/Input input \"plot_2_1_2\""));
        }
    }
}

/// <summary>The rules plots and the guide start by, in process on the tables of data/.</summary>
[Collection("Config")]
public class PlotRules
{
    /// <summary>
    /// Runs `ConfigTests`' static constructor first, so its setup is in place before these tests.
    /// </summary>
    static PlotRules() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    [Fact]
    public void APlotIsFoundByLevelAndMomentAndAMissingFailingOrSkippedOneGivesWay()
    {
        var plots = HBattlePlotMgr.instance;
        Assert.True(plots.ContainsPlot(2, EPlotCondition.Win));
        Assert.False(plots.ContainsPlot(2, EPlotCondition.SecondStart));
        int finished = 0;
        // Level 1 has no win plot, so the callback runs at once.
        plots.StartPlot(1, EPlotCondition.Win, () => finished++);
        Assert.Equal(1, finished);
        // With skip set, level 2's map-load plot does not run the callback, and the count stays 1.
        // Skip is reset so later tests are unaffected.
        HBattleDataMgr.instance.IsSkip = true;
        plots.StartPlot(2, EPlotCondition.MapLoad, () => finished++);
        HBattleDataMgr.instance.IsSkip = false;
        Assert.Equal(1, finished);
        // Plot keys are "level_condition". A one-step plot of this type runs its callback and does
        // not leave a plot playing.
        PlotCfgHelper.instance.cfgs["9_" + (int)EPlotCondition.Win] = new PlotCfg { stepList = { new PlotCfgStep { plotType = EPlotType.设置自动战斗 } } };
        plots.StartPlot(9, EPlotCondition.Win, () => finished++);
        Assert.Equal(2, finished);
        Assert.False(plots.isPlaying);
    }

    [Fact]
    public void OnlyAMainWinOfTheGuidesLevelBelowItsLimitLevelSetsTheGuide()
    {
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { level = 2 });
        var guides = UIGuideDataMgr.instance;
        // Each call misses one condition in the test's name: level 1 instead of the player's
        // level, an arena battle, or a player above the limit level.
        guides.CheckPassLevelBack(1, EBattleType.Main);
        guides.CheckPassLevelBack(2, EBattleType.JJC);
        PlayerData.playerVo.level = 3;
        guides.CheckPassLevelBack(2, EBattleType.Main);
        guides.BackMainCityStartGuide();
        Assert.Equal(0, guides.NextGuideID);
        Assert.False(UIGuidePlayMgr.instance.isGuidePlaying);
    }
}
