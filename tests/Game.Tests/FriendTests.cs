/*
 * Drives the friend panel with two prepared accounts, and checks the list order in UIFriendDataMgr
 * directly. The "veteran" session duels, searches, accepts a request, deletes a friend, and opens
 * a friend's info, cards and chat. Its FRIEND requests are then matched. The "duelist" session is
 * challenged on login and wins the duel through BattleTests.Win. The last test feeds four friends
 * straight into the manager.
 */
using System.Collections.Generic;
using Xunit;

// Friends from the top bar's menu: the list, search and add, requests, a friend's info and cards, delete, private chat, duel.
[Collection("Config")]
public class FriendTests
{
    const string Panel = "UIFirstPanelRoot/UIFriendPanel(Clone)";
    const string Item = Panel + "/Panel/Grid/PART_Friend(Clone)";
    const string Info = "UISecondaryPanelRoot/UIFriendInfoPanel(Clone)";
    const string Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)";

    [Fact]
    public void FriendsAreSearchedAcceptedShownDeletedTalkedToAndChallenged()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity("veteran"))
        {
            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/Guide_TopBar_MenuBtn");
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/Center/Guide_Main_FriendsBtn");
            // Only the first entry has the duel button, and the second lacks it.
            string screen = game.WaitFor(Panel + "/FriendClass/MyFriends/FriendsNum/Label label \"Friends 2/30\"");
            Assert.Contains(Item + "[0]/FirendInfor/FriendName label \"Diao Chan\"", screen);
            Assert.Contains(Item + "[0]/Guide_FriendItem0_Btn1/Label label \"Duel\"", screen);
            Assert.DoesNotContain(Item + "[1]/Guide_FriendItem0_Btn1", screen);
            game.Do("click " + Item + "[0]/Guide_FriendItem0_Btn1");
            game.WaitFor("label \"Duel request sent\"");
            game.Do("click " + Dialog + "/Close");

            game.Do("click " + Panel + "/FriendClassif/Guide_Friend_TapBtn_1");
            game.WaitFor("FriendName label \"Liu Bei\"");
            // On tab 1, searching for a name lists that player. Asking again only brings a notice,
            // and no new request is expected for it.
            game.Do("type " + Panel + "/FriendClass/FindsFriends/SearchInput Lu Bu");
            game.Do("click " + Panel + "/FriendClass/FindsFriends/SearchBtn");
            game.WaitFor(Item + "[0]/FirendInfor/FriendName label \"Lu Bu\"");
            game.Do("click " + Item + "[0]/Guide_FriendItem0_Btn2");
            game.WaitFor("label \"You already asked this player\"");

            game.Do("click " + Panel + "/FriendClassif/Guide_Friend_TapBtn_2");
            game.WaitFor(Item + "[0]/FirendInfor/FriendName label \"Guan Yu\"");
            // Tab 2 holds incoming requests. Accepting the first one sends agree true for player
            // 2004, and back on tab 0 the list now has a third entry.
            game.Do("click " + Item + "[0]/Guide_FriendItem0_Btn2");
            game.WaitFor("label \"Done\"");
            game.Do("click " + Dialog + "/Close");
            game.Do("click " + Panel + "/FriendClassif/Guide_Friend_TapBtn_0");
            game.WaitFor(Item + "[2]/FirendInfor/FriendName label \"Zhang Fei\"");

            game.Do("click " + Item + "[2]/FirendInfor/FriendIcon");
            game.WaitFor(Info + "/FirendInfor/FriendName label \"Zhang Fei\"");
            // Deleting asks for confirmation through Btn_0. The wait until the name is gone shows
            // the list redrawn after request 6.
            game.Do("click " + Info + "/DeleteFriendBtn");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("label \"Friend deleted\"");
            game.WaitFor("Zhang Fei", shown: false);
            game.Do("click " + Dialog + "/Close");

            game.Do("click " + Item + "[1]/FirendInfor/FriendIcon");
            // The second friend's info shows a guild and a LV 18 card. Its chat button opens the
            // chat panel with that friend already selected.
            game.WaitFor(Info + "/FirendInfor/FriendGuild label \"Guild: Luoyang\"");
            game.Do("click " + Info + "/FriendCardsBtn");
            game.WaitFor(Info + "/FriendCards/Panel/Grid/PART_Card0/Level/Label label \"LV 18\"");
            game.Do("click " + Info + "/ChatBtn");
            game.WaitFor("UIChatPanel(Clone)/FriendList/Grid/PART_ChatFriend(Clone)/Selected");
        }
        Requests.Asked(log, "FRIEND(10)/", "10 {\"playerId\":2002}", "9 {\"playerName\":\"Lu Bu\"}", "1 {\"playerId\":2007}",
            "5 {\"playerId\":2004,\"agree\":true}", "6 {\"playerId\":2003}");
    }

    /// <summary>A friend's challenge reaches the player online; accepted, the duel loads next to the rival, whom one attack fells.</summary>
    [Fact]
    public void AcceptedDuelIsWonByOneAttackAndShowsTheWinnerThenTheFriends()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity("duelist"))
        {
            // The challenge dialog arrives after login without any click. Btn_0 accepts it and
            // sends isAccept true for player 2002.
            game.WaitFor(Dialog + "/Label label \"Diao Chan challenges you to a duel\"");
            game.Do("click " + Dialog + "/Grid/Btn_0");
            BattleTests.Win(game, "ID(21)", "\"cardId\":21,\"skillId\":9001,\"dhp\":900,");
            game.WaitFor("UIOneBtnDialogPanel(Clone)/Label label \"Cao Cao defeated Diao Chan\"");
            game.Do("click UIDialogPanelRoot/UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            // After the winner's dialog the session is back in the Main scene with the friend list
            // shown.
            Assert.StartsWith("scene Main", game.WaitFor(Item + "[0]/FirendInfor/FriendName label \"Diao Chan\""));
        }
        Requests.Asked(log, "FRIEND(10)/", "11 {\"isAccept\":true,\"playerId\":2002}");
    }

    [Fact]
    public void TheListPutsOnlineFriendsFirstThenTheLatestToLeave()
    {
        var list = new UIFriendNetVo.FriendListSVo { friendList = new List<FriendInfo>() };
        // Two friends are online, and two are offline with leave times of 1000 and 1<<40, which is
        // 1099511627776.
        foreach (var (name, online, left) in new[] { ("Zhang Fei", false, 1000L), ("Diao Chan", true, 0L), ("Lu Bu", false, 1L << 40), ("Guan Yu", true, 0L) })
            list.friendList.Add(new FriendInfo { playerInfoVo = new OtherInfoVo { name = name, isOnline = online, leaveGameTime = left } });
        PureSingleton<UIFriendDataMgr>.instance.SetFriend(list);
        var names = PureSingleton<UIFriendDataMgr>.instance.friendAllList.ConvertAll(a => a.playerInfoVo.name);
        // The two online friends take the first places, though their order between them is not
        // checked. Offline friends follow, latest leave first, so 1099511627776 comes before 1000.
        Assert.Equal(new[] { "Lu Bu", "Zhang Fei" }, names.GetRange(2, 2));
        Assert.DoesNotContain("Lu Bu", names.GetRange(0, 2));
    }
}
