using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xunit;

// Mining from the main city: the mine field (digging, bombs, the boss and its fight), projects, power and reset; the field's rules in process.
[Collection("Config")]
public class MiningTests
{
    const string Mine = "UIFirstPanelRoot/UIMiningPanel(Clone)";
    const string Project = "UISecondaryPanelRoot/UIMiningProjectPanel(Clone)";
    const string Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)";

    /// <summary>
    /// Runs ConfigTests' static constructor first, so whatever it sets up is in place before either
    /// test; RunClassConstructor does nothing if that constructor has already run.
    /// </summary>
    static MiningTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    /// <summary>
    /// Rows hold 5 fields: field 7 is in row 7/5 = 1, giving
    /// PART_Ruler(Clone)[1]/FieldList/Guide_Mining_Field7.
    /// </summary>
    static string Field(int i) { return Mine + "/DiggingsPanel/Grid/PART_Ruler(Clone)[" + i / 5 + "]/FieldList/Guide_Mining_Field" + i; }

    /// <summary>
    /// Waits for field 0's sprite, so the field has loaded before the test clicks.
    /// </summary>
    static GameSession OpenMine()
    {
        var game = GameSession.MainCity();
        game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_Mining");
        game.WaitFor(Field(0) + "/Field sprite 田_1");
        return game;
    }

    [Fact]
    public void TheMineIsDugProjectsRunBombsBlowUpABossAndAResetMinesBossIsBeatenInAFight()
    {
        var log = Requests.Listen();
        using (var game = OpenMine())
        {
            // Digging field 0 changes field 5 below it and leaves power at 18 of 20.
            game.Do("click " + Field(0));
            string screen = game.WaitFor(Field(5) + "/Field sprite 田_2");
            Assert.Contains(Mine + "/Power/Label label \"18/20\"", screen);

            // The first click on field 3 starts a timed dig, and the second, while it runs, offers
            // a bomb the player does not have. Cancelling leaves no dig timer on the grid.
            game.Do("click " + Field(3));
            game.WaitFor("OnDigging/Label label \"00:0");
            game.Do("click " + Field(3));
            screen = game.WaitFor("HaveItemLabel label \"You have 0 Bomb\"");
            Assert.Contains("CostLabel label \"Costs 1 Bomb\"", screen);
            game.Do("click UISecondaryPanelRoot/UIMiningUseBombPanel(Clone)/CancelMiningBtn");
            game.WaitFor("Grid/OnDigging", shown: false);

            // Bought power may go past the cap: 30 of 20.
            game.Do("click " + Mine + "/Power/AddBtn");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("label \"Power bought\"");
            game.WaitFor(Mine + "/Power/Label label \"30/20\"");
            game.Do("click " + Dialog + "/Dialog");

            game.Do("click " + Mine + "/FunctionButton/Guide_Mining_ProjectBtn");
            game.Click(Project + "/Probject/Project1/CompleteBtn");
            game.WaitFor("UIGetRewardPanel(Clone)/ItemCost/Grid/PART_Item(Clone)/ItemNum label \"3\"");
            game.Do("click UISecondaryPanelRoot/UIGetRewardPanel(Clone)/CloseBtn");
            game.Click(Project + "/Probject/Project1/Guide_MiningProject_Project1NewBtn");
            game.Do("click " + Project + "/Probject/Project0/Guide_MiningProject_Project0NewBtn");
            game.WaitFor("ProjectInfo/Label label \"Miners dig for 1 hour\"");
            game.Do("click " + Project + "/NewProject/SelectDepth/Earth1");
            game.Do("click " + Project + "/NewProject/Guide_MiningProject_ConfirmBtn");
            game.WaitFor("label \"Opens after digging to line 5\"");
            game.Do("click " + Dialog + "/Dialog");
            game.Do("click " + Project + "/NewProject/SelectDepth/Earth0");
            game.Do("click " + Project + "/NewProject/Guide_MiningProject_ConfirmBtn");
            game.WaitFor("Project0/TimeLabel label \"00:59:");

            // Slot 2 opens for 200 diamonds.
            game.Do("click " + Project + "/Probject/Project2/Unlock/Guide_UnlockProject02");
            game.WaitFor("label \"Spend 200 diamonds to open a project slot?\"");
            game.Do("click " + Dialog + "/Grid/Btn_0");
            game.WaitFor("Project2/Guide_MiningProject_Project2NewBtn");
            game.Do("click " + Dialog + "/Dialog");

            // Buying 10 bombs sends buyNum 10.
            game.Do("click " + Project + "/BombNadd/AddBtn");
            game.Click("UISecondaryPanelRoot/UIMiningBuyBombPanel(Clone)/Buy10Btn");
            game.WaitFor("BombNadd/Label label \"10\"");
            game.Do("click " + Project + "/CloseBtn");

            // In bomb mode, field 5 is refused because bombs only break rock and bosses. Bombing
            // field 2 after the confirm leaves 7 bombs, raises the boss to Lv2 and changes field
            // 7.
            game.Do("click " + Mine + "/FunctionButton/BoomBtn");
            game.Do("click " + Field(5));
            game.WaitFor("label \"Bombs only break rock and bosses\"");
            game.Do("click " + Field(2));
            game.Click(Dialog + "/Grid/Btn_0");
            screen = game.WaitFor("BOSSBtn/LvLabel label \"Lv2\"");
            Assert.Contains("BoomBtn/NumLabel label \"x7\"", screen);
            Assert.Contains(Field(7) + "/Field sprite 田_1", screen);

            // After leaving bomb mode, the 50-diamond reset puts the boss on field 3, which is
            // fought with the first card and won. After the record's reward of 5, the field no
            // longer shows the boss and the boss is at Lv3.
            game.Do("click " + Mine + "/FunctionButton/BoomBtn");
            game.Do("click " + Mine + "/FunctionButton/ResetBtn");
            game.WaitFor("CostLabel label \"Costs 50 diamonds\"");
            game.Do("click UISecondaryPanelRoot/UIMiningUseItemPanel(Clone)/RightBtn");
            game.WaitFor(Field(3) + "/Field sprite 田_999");
            game.Do("click " + Field(3));
            game.Click("UIFirstPanelRoot/UIPresetTeamPanel(Clone)/CardLibrary/Scroll View/Grid/Guide_Card_CardItem0");
            game.Do("click UIFirstPanelRoot/UIPresetTeamPanel(Clone)/PART_Buttom/Guide_Fight_FightBtn");
            BattleTests.Win(game, "ID(301)", "\"cardId\":301,\"skillId\":9001,\"dhp\":2000,");
            BattleTests.LeaveRecord(game, "PART_Item(Clone)/ItemNum label \"5\"", () => game.Screen().StartsWith("scene Main"));
            Assert.DoesNotContain(Field(3) + "/Field sprite 田_999", game.WaitFor("BOSSBtn/LvLabel label \"Lv3\""));
        }
        // Has matches prefixes in any order, so bodiless commands are listed as the number and a
        // space.
        Requests.Has(log, "MINING(13)/", "2 {\"index\":0,\"isUseBomb\":false}", "8 ", "3 ", "10 ",
            "9 {\"index\":2}", "7 {\"index\":1,\"sweepId\":1301}", "11 {\"index\":3}",
            "4 {\"buyNum\":10}", "12 {\"index\":2}", "5 ", "6 {\"index\":3}");
    }

    [Fact]
    public void OnlyFieldsNextToDugOnesCanBeDugAndDepthFollowsTheDeepestDug()
    {
        var mgr = new UIMiningDataMgr { LineLength = 5, MaxLine = 8 };
        mgr.SetMiningData(new UIMiningNetVo.MiningInfoSVo { miningElementList = new List<MiningElementVo> { new MiningElementVo { index = 4, isGet = true } } }, false);
        Assert.True(mgr.isNearByGet(2));
        Assert.True(mgr.isNearByGet(9));
        Assert.False(mgr.isNearByGet(8));
        Assert.Equal(new List<int> { 0, 6, 10 }, mgr.GetNearList(5));
        Assert.Equal(new List<int> { 34, 38 }, mgr.GetNearList(39));
        Assert.Equal(1, mgr.GetMaxDeep());
        // Adding field 16 straight to getMining, without SetMiningData, is enough to raise the
        // depth from 1 to 2.
        mgr.getMining.Add(new MiningElementVo { index = 16, isGet = true });
        Assert.Equal(2, mgr.GetMaxDeep());
        // GetDeedLine gives 5 for 2, read from the loaded config.
        Assert.Equal(5, MiningCfgHelper.instance.GetDeedLine(2));
    }
}
