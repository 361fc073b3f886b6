/*
 * Claims a finished achievement through the shared Player fixture. It checks that the claim and
 * list requests refresh both the list and the gold.
 */
using Xunit;

public class TaskTests : IClassFixture<Player>
{
    const string M = "UIFirstPanelRoot/UITaskMissionPanel(Clone)/", Item = M + "MissionPanel/Grid/Guide_Achievement_TaskItem0[";
    readonly Player p;

    public TaskTests(Player player) { p = player; }

    [Fact]
    public void AchievementIsClaimedAndPushesUpdateTheList()
    {
        var log = Requests.Listen();
        p.Game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/Guide_TopBar_MenuBtn");
        p.Game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/Center/Guide_TopBar_SuccessBtn");
        p.WaitFor(M + "DescribeLabel label \"Reach level 5\"");
        p.WaitFor(Item + "0]/Signal sprite 感叹号");
        p.WaitFor(Item + "2]/Signal sprite 成就-领取-勾");
        p.WaitFor("Moneys/Golds/Label label \"+2000\"");
        p.Do(Item + "1]");
        p.WaitFor(M + "Schedule label \"12345/14000\"");
        // With the unfinished item 1 selected, the claim button must not take the click. Do
        // returns the host's answer, which is checked here.
        Assert.StartsWith("nothing took the click", p.Game.Do("click " + M + "MissionReward/Guide_Achievement_GetBtn"));
        p.Do(Item + "0]");
        p.Do(M + "MissionReward/Guide_Achievement_GetBtn");
        p.Request("TASK(16)/2 {\"taskId\":15001}");
        p.Request("TASK(16)/1 {\"type\":2,\"all\":false}");
        p.WaitFor(Item + "0]/MissionName label \"Famed Lord\"");
        p.WaitFor(Item + "1]/Signal sprite 感叹号");
        p.WaitFor(M + "Schedule label \"5/10\"");
        // 14345 is the 12345 shown in item 1's schedule plus the +2000 reward.
        p.WaitFor("GoldVal label \"14345\"");
        // The log was started at the top of the test, so this check covers every request the test
        // sent.
        Requests.Once(log, "TASK(16)/2 ");
    }
}
