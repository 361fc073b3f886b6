/*
 * Runs every welfare tab through a NightOwl player, whose clock decides which sign-in slots are
 * open: sign-in and its make-up, the cumulative sign-in reward, first top-up, daily and cumulative
 * top-up, growth fund, exchanges, and novice and daily tasks. These UI tests share the fixture's
 * account, so state carries from one to the next, and the InOrder orderer sets their order.
 * WelfareRules then checks the rules behind these screens in process, by setting the server time
 * and calling the data managers directly.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>A player whose clock reads 21:23, when the evening sign-in is open and the morning and afternoon ones can be made up.</summary>
public class NightOwl : Player
{
    public NightOwl() : base("nightowl") { }
}

[TestCaseOrderer("InOrder", "Game.Tests")]
public class WelfareTests : IClassFixture<NightOwl>
{
    const string W = "UIFirstPanelRoot/UIWelfarePanel(Clone)", Tab = W + "/TapBtnPanel/Grid/Btn", C = W + "/TopContent/";
    const string Today = C + "Sign/ContentPanel/Grid/PART_DateSign(Clone)[0]/3Grid/Item";
    readonly NightOwl p;

    public WelfareTests(NightOwl owl) { p = owl; }

    /// <summary>
    /// Opens the welfare panel only if it is not already on screen. It then switches to the given
    /// tab and returns the screen once the text shows.
    /// </summary>
    string Show(int tab, string text)
    {
        if (!p.Game.Screen().Contains(W))
            p.Game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/OtherBtn/Grid/WelfareBtn");
        p.Game.Click(Tab + tab);
        return p.Game.WaitFor(text);
    }

    /// <summary>
    /// Waits for a dialog with the given text. It then confirms with the first button, or, when yes
    /// is false, dismisses the dialog by clicking it.
    /// </summary>
    void Answer(string text, bool yes = true)
    {
        p.Game.WaitFor("label \"" + text + "\"");
        p.Game.Do("click " + Player.Dialog + (yes ? "/Grid/Btn_0" : "/Dialog"));
    }

    [Fact]
    public void SignsInTheEveningAndMakesUpTheMorning()
    {
        Assert.Contains(Today + "1/SignBtn", Show(1, "Date label \"11/30\""));
        // Item 2 is the evening slot, which can be signed now. Item 0 is the morning slot, which
        // can only be made up for 20 diamonds.
        p.Game.Do("click " + Today + "2");
        Answer("Signed in", false);
        p.Game.WaitFor(Today + "2/GetTips");
        p.Game.Do("click " + Today + "0/SignBtn");
        Answer("Make up this sign-in for 20 diamonds?");
        p.Request("QIANDAO(12)/3 {\"times\":1}");
        string screen = p.Game.WaitFor("label \"Missed sign-in made up\"");
        Assert.Contains("DiamondVal label \"658\"", screen);
        Assert.Contains(Today + "0/GetTips", screen);
        Assert.DoesNotContain(Today + "0/SignBtn", screen);
        Assert.Contains("jindu/Label label \"7/5\"", screen);
    }

    [Fact]
    public void TakesTheCumulativeSignInReward()
    {
        Show(1, "Sign/Name/ItemName label \"EXP Potionx2\"");
        p.Game.Do("click " + C + "Sign/GetBtn");
        Answer("Sign-in reward taken", false);
        p.Request("QIANDAO(12)/6");
    }

    [Fact]
    public void TakesTheFirstTopUpReward()
    {
        Show(0, "FirstTopup/Panel/Grid/PART_Item0/ItemNum label \"100\"");
        p.Game.Do("click " + C + "FirstTopup/GetBtn");
        string screen = p.Game.WaitFor("label \"First top-up reward taken\"");
        // Once the first top-up reward is taken, its tab disappears and the sign-in content shows
        // instead.
        Assert.DoesNotContain(Tab + "0", screen);
        Assert.Contains(C + "Sign/", screen);
    }

    [Fact]
    public void TakesTodaysAndTheCumulativeTopUpRewards()
    {
        const string Day = C + "TopUp/ContentPanel/Grid/PART_DateTopUp(Clone)[0]/";
        // Today's top-up of 120 is past the target of 60, so its reward can be taken.
        Assert.Contains(Day + "MissionName label \"Top up 60 diamonds today\"", Show(2, Day + "MissionNum label \"120/60\""));
        p.Game.Do("click " + Day + "GetBtn");
        p.Request("WELFARE(15)/2 {\"chargeId\":1}");
        p.Game.WaitFor(Day + "GetBtn/Label label \"Taken\"");
        p.Game.Do("click " + C + "TopUp/GetBtn");
        // After the cumulative reward is taken, progress reads 0 of 5, with the 0 in red color
        // tags.
        p.Request("WELFARE(15)/3 {\"curmulativeChargeId\":0}");
        Assert.Contains("TopUp/Name/ItemName label \"Diamondsx100\"", p.Game.WaitFor("TopUp/jindu/Label label \"[ff0000]0[-]/5\""));
    }

    [Fact]
    public void BuysTheGrowthFundAndTakesItsRewards()
    {
        const string Fund = C + "GrowthFund/";
        Show(3, Fund + "NonFund/BuyBtn");
        p.Game.Do("click " + Fund + "ContentPanel/Grid/PART_GrowthFund(Clone)[0]/GetBtn");
        // A fund reward cannot be taken before the fund is bought. Buying it for 500 diamonds then
        // leaves a balance of 178.
        Answer("Buy the growth fund first", false);
        p.Game.Do("click " + Fund + "NonFund/BuyBtn");
        Answer("Buy the growth fund for 500 diamonds?");
        Assert.Contains("DiamondVal label \"178\"", p.Game.WaitFor(Fund + "BuyedFund/jindu/Label label \"13/10\""));
        p.Game.Do("click " + Fund + "ContentPanel/Grid/PART_GrowthFund(Clone)[0]/GetBtn");
        p.Game.WaitFor("PART_GrowthFund(Clone)[0]/GetBtn/Label label \"Taken\"");
        p.Game.Do("click " + Fund + "BuyedFund/GetBtn");
        p.Request("WELFARE(15)/10 {\"serFundId\":1");
        p.Game.WaitFor(Fund + "BuyedFund/jindu/Label label \"[ff0000]13[-]/50\"");
    }

    [Fact]
    public void ExchangesAndRefreshesTheOffers()
    {
        const string Offer = C + "Exchange/ContentPanel/Grid/PART_Exchange(Clone)[0]/";
        Assert.Contains("PART_Exchange(Clone)[1]/MissionNum label \"3/3\"", Show(4, Offer + "MissionNum label \"[ff0000]0[-]/5\""));
        p.Game.Do("click " + Offer + "GetBtn");
        Answer("Exchange?");
        p.Game.WaitFor(Offer + "MissionNum label \"[ff0000]1[-]/5\"");
        p.Game.Do("click " + C + "Exchange/RefreshBtn");
        Answer("Refresh the exchanges for 10 diamonds?");
        // After the first refresh, the next one costs 20 instead of 10.
        Assert.Contains(Offer + "Item1/ItemNum label \"5000\"", p.Game.WaitFor("CostNum/Label label \"20\""));
    }

    [Fact]
    public void TakesANoviceAndADailyTaskReward()
    {
        const string Novice = C + "NoviceWelfare/ContentPanel/Grid/PART_NoviceWelfare(Clone)[0]/";
        Show(5, Novice + "MissionName label \"Reach level 5\"");
        p.Game.Do("click " + Novice + "GetBtn");
        Assert.Contains(Novice + "GetBtn/Label label \"Taken\"", p.Game.WaitFor("NoviceWelfare/jindu/Label label \"[ff0000]2[-]/3\""));
        const string Daily = C + "EveryDay/ContentPanel/Grid/PART_EveryDayTask(Clone)[";
        Show(6, Daily + "1]/MissionName label \"Fight 5 arena battles\"");
        p.Game.Do("click " + Daily + "0]/GetBtn");
        p.Request("TASK(16)/2 {\"taskId\":15101}");
        // The taken daily task leaves the list, so the arena task moves from index 1 to index 0.
        p.Game.WaitFor(Daily + "1]", shown: false);
        Assert.Contains(Daily + "0]/MissionName label \"Fight 5 arena battles\"", p.Game.Screen());
    }
}

/// <summary>The rules the welfare screens rest on, in process with the tables ConfigTests loads.</summary>
[Collection("Config")]
public class WelfareRules
{
    /// <summary>
    /// Runs ConfigTests' static constructor so its tables are loaded. The Config collection keeps
    /// these tests from running in parallel with other tests that change TimerManager.serviceTime
    /// or the shared singletons.
    /// </summary>
    static WelfareRules() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    /// <summary>
    /// Sets the server time to the start of the given hour on the given month and day, in local
    /// time.
    /// </summary>
    static void At(int month, int day, int hour) { TimerManager.serviceTime = new DateTimeOffset(new DateTime(2026, month, day, hour, 0, 0, DateTimeKind.Local)).ToUnixTimeMilliseconds(); }

    [Fact]
    public void MissedSlotsCanBeMadeUpOnlyAfterTheyEnd()
    {
        var slots = new List<UnityEngine.GameObject>();
        var items = new List<UISignRewardItem>();
        for (int i = 1; i <= 3; i++)
        {
            slots.Add(UnityEngine.GameObject.CreatePlaceholder("Item"));
            items.Add(new UISignRewardItem(slots[i - 1], null, new BagItemNture()));
        }
        // Refreshes every item and returns one character per slot, 1 where the named child is
        // active. So 100 means only the first slot shows it.
        string Shown(string child) { items.ForEach(a => a.RefreshItem()); return string.Concat(slots.ConvertAll(a => a.transform.Find(child).gameObject.activeSelf ? "1" : "0")); }
        var sign = PureSingleton<UISignDataMgr>.instance;
        At(11, 30, 3);
        // The last argument gives each item its slot number, from 1 to 3.
        for (int i = 0; i < 3; i++) items[i].UpdateItem(new DropOutCfg { cardId = 1001, star = 1 }, true, i + 1);
        // At 3:00 no slot has ended, at 13:00 the first has, and at 22:00 the first two have, so
        // the make-up button shows on more slots as the day goes on.
        Assert.Equal("000", Shown("SignBtn"));
        At(11, 30, 13);
        Assert.Equal("100", Shown("SignBtn"));
        At(11, 30, 22);
        Assert.Equal("110", Shown("SignBtn"));
        // With firstIsRevive set, the first slot shows the taken tips instead of its button. The
        // flag is cleared afterwards because the singleton lives on after this test.
        sign.firstIsRevive = true;
        Assert.Equal("010", Shown("SignBtn"));
        Assert.Equal("100", Shown("GetTips"));
        sign.firstIsRevive = false;
    }

    [Fact]
    public void TopUpTabIsOpenOnlyWithinItsDates()
    {
        var welfare = PureSingleton<UIWelfareDataMgr>.instance;
        At(11, 30, 12);
        Assert.True(welfare.GetWelfareIsOpen(UIWelfareType.TopUp));
        // At the later time the top-up tab is closed, while the sign-in tab stays open.
        At(12, 8, 12);
        Assert.False(welfare.GetWelfareIsOpen(UIWelfareType.TopUp));
        Assert.True(welfare.GetWelfareIsOpen(UIWelfareType.Sign));
    }

    [Fact]
    public void ChargeTargetsRunInCycles()
    {
        Assert.Equal(300, DayChargeCfgHelper.instance.GetCfg(0).target);
        Assert.Equal(60, DayChargeCfgHelper.instance.GetCfg(4).target);
        Assert.Equal(2, TotalChargeCfgHelper.instance.GetCfg(3).target);
    }

    [Fact]
    public void TakenDailyTasksAreDropped()
    {
        PureSingleton<UITaskDataMgr>.instance.SetData(TaskType.EveryDay, new List<UITaskNetVo.TaskVo> {
            new UITaskNetVo.TaskVo { taskId = 15101, state = TaskState.WasGot }, new UITaskNetVo.TaskVo { taskId = 15102 } });
        // The task in the WasGot state is left out, so the list holds only 15102.
        Assert.Equal(15102, Assert.Single(PureSingleton<UITaskDataMgr>.instance[TaskType.EveryDay]).taskId);
    }
}
