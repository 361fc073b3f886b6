/*
 * Takes one GameSession from the main city through the workshop: own machines, a friend's
 * workshop, the event records, the rules panel and cooking. The requests are checked only after
 * the session is disposed, against a log that was started before the session opened.
 */
using Xunit;

// The workshop from the main city: machines (pick up, speed up, buy speed-ups, produce), friends' workshops, records, rules, cooking.
public class WorkShopTests
{
    const string Shop = "UIFirstPanelRoot/UIWorkShopPanel(Clone)";
    const string Machine = Shop + "/MachineGrid/PART_Machine";
    const string Cook = "UISecondaryPanelRoot/UICookingPanel(Clone)";

    [Fact]
    public void MachinesProduceFriendsAreHelpedRecordsShownAndFoodCooked()
    {
        var log = Requests.Listen();
        // Declared outside the session because cooking adds either experience or success chance.
        // The expected cooking request depends on which of the two the screen showed.
        bool exp;
        using (var game = GameSession.MainCity())
        {
            game.Click("UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuLeft/Guide_Main_Workshop");
            string screen = game.WaitFor(Machine + "0/Item/NumLabel label \"3/3\"");
            Assert.Contains(Machine + "3/NullFood/Label label \"Requires level 10\"", screen);

            // Picking up from the full machine 0 empties it. Speeding up machine 1 leaves the
            // speed-up card count at 0.
            game.Do("click " + Machine + "0/Item");
            game.WaitFor(Machine + "0/NullFood");
            game.Do("click " + Machine + "1/Making/AddSpeed");
            game.WaitFor("label \"Sped up\"");
            game.WaitFor("Guide_WS_SpeedCard/Label label \"0\"");
            game.Do("click " + Machine + "2/NullFood");
            game.Click("UISecondaryPanelRoot/UIMyMaterialPanel(Clone)/MyMaterialPanel/Grid/PART_Material(Clone)[0]");
            game.Do("click UISecondaryPanelRoot/UIMyMaterialPanel(Clone)/Guide_WS_ProductionpBtn");
            // With no speed-up card left, speeding up machine 2 opens the buy panel instead.
            // Buying one brings the count to 1.
            game.Click(Machine + "2/Making/AddSpeed");
            game.WaitFor("TitleLabel label \"Buy Speed-up ticket\"");
            game.Do("click UISecondaryPanelRoot/UIMiningBuyBombPanel(Clone)/Buy1Btn");
            game.WaitFor("Guide_WS_SpeedCard/Label label \"1\"");

            game.Do("click " + Shop + "/FriendsPart/RightPart/FriendEmuBtn");
            game.Click(Shop + "/FriendsPart/RightPart/MyFriend/Panel/Grid/PART_WS_Friends(Clone)");
            game.WaitFor("PlayerWSName label \"Liu Bei's workshop\"");
            // Taking from the friend's finished machine 0 hides its button, and helping machine 1
            // leaves two helps for today.
            game.Do("click " + Machine + "0/Complete/CanSteal");
            game.WaitFor(Machine + "0/Complete/CanSteal", shown: false);
            game.Do("click " + Machine + "1/Making/CanHelp");
            game.WaitFor("label \"Helps left today: 2\"");
            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/BackBtn");
            game.WaitFor("PlayerWSName label \"My workshop\"");

            game.Click(Shop + "/LookLog");
            game.WaitFor("PART_Event(Clone)[1]/Label label \"Sun Quan took Rice from your workshop\"");
            game.Do("click UISecondaryPanelRoot/UIWorkShopEventPanel(Clone)/CloseBtn");
            game.Click(Shop + "/ExplainBtn");
            game.Click("UISecondaryPanelRoot/UIWorkShopRulePanel(Clone)/ClosedBtn");
            game.WaitFor("UIWorkShopRulePanel", shown: false);

            game.Do("click " + Shop + "/Guide_WS_CookingBtn");
            screen = game.WaitFor("ProjectInfo/ProjnameLabel label \"Cook level 1\"");
            Assert.Contains("ProjectInfo/SuccessP label \"60%\"", screen);
            game.Do("click " + Cook + "/BeforCooking/MyFoodPanel/Grid/PART_Item(Clone)[0]");
            game.Do("click " + Cook + "/AddPart/Consume/Panel/PART_Item0");
            game.Do("click " + Cook + "/BeforCooking/MyFoodPanel/Grid/PART_Item(Clone)[1]");
            game.WaitFor("ItemNameLabel label \"Meat cut\"");
            game.Do("click " + Cook + "/AddPart/Consume/Panel/PART_Item1");
            game.Do("click " + Cook + "/BeforCooking/Guide_MiningProject_ConfirmBtn");
            game.WaitFor("Cooking[1]/Time/BitmapFont label \"0\"");
            // Dragging the pan up and back shows one of two bonuses, and the test accepts either
            // one.
            game.Do("drag " + Cook + "/Cooking[1]/PANPart/PAN 0 30");
            game.Do("drag " + Cook + "/Cooking[1]/PANPart/PAN 0 -30");
            screen = game.Screen();
            Assert.Matches("PANPart/AddPoit label \"(EXP \\+10|Success \\+5%)\"", screen);
            exp = screen.Contains("AddPoit label \"EXP +10\"");
            screen = game.WaitFor(Cook + "/Complete/Success");
            Assert.Contains("Complete/GetItem/PART_Item0/ItemNum label \"1\"", screen);
            Assert.DoesNotContain(Cook + "/Complete/Faild", screen);
        }
        // The WORK_SHOP prefix is given once, followed by each request's tail. Machine ids are one
        // above the panel index, so PART_Machine2 is machineId 3. The friend's take and help reuse
        // the codes of the player's own pick-up and speed-up, with playerId 10005. A Success +5%
        // bonus is sent as addSuccessRatio 500.
        Requests.Has(log, "WORK_SHOP(24)/", "5 {\"playerId\":10001,\"machineId\":1}", "4 {\"playerId\":10001,\"machineId\":2}",
            "3 {\"itemId\":24101,\"machineId\":3}", "6 {\"buyNum\":1}", "2 ",
            "5 {\"playerId\":10005,\"machineId\":1}", "4 {\"playerId\":10005,\"machineId\":2}", "8 ",
            "7 {\"itemId1\":24201,\"itemId2\":24202,\"addCookExp\":" + (exp ? "10,\"addSuccessRatio\":0}" : "0,\"addSuccessRatio\":500}"));
    }
}
