/*
 * Drives the chat panel in a main-city session, then checks UIChatDataMgr directly. The first test
 * reads the login list and is refused on the guild channel. It then answers a private line, and
 * the request log must hold one private message to that partner. The second test feeds a list into
 * the manager and checks the partner list, unread state and red point. Both tests sit in the
 * "Config" collection, so xUnit does not run them in parallel with other classes in it.
 */
using System.Collections.Generic;
using Xunit;

// Chat: the list got at login, channels, the guild channel refused outside a guild, private lines and their red point.
[Collection("Config")]
public class ChatTests
{
    const string Chat = "UIFirstPanelRoot/UIChatPanel(Clone)";

    [Fact]
    public void TheLoginListIsShownAndAnUnreadPrivateLineMarksChatUntilItIsOpenedAndAnswered()
    {
        // Listening starts before the session is made, so the check after the session ends also
        // sees requests sent during login.
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            // The mark is already on the chat button before chat opens, because the login list
            // holds an unread private line.
            Assert.Contains("MainMenu/ChatBtn/mark", game.Screen());
            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/ChatBtn");
            string screen = game.WaitFor(Chat + "/SystemChat/Label label \"Who wants to join my guild?\"");
            Assert.Contains("PART_ChatItem(Clone)[0]/Content label \"Lu Bu has won Red Hare!\"", screen);
            // Btn_1 is the guild channel. Sending there without a guild brings up a dialog, and it
            // must be closed before the next click reaches the panel.
            game.Do("click " + Chat + "/ChannelGroup/Btn_1");
            game.Do("type " + Chat + "/Bottom/Input Hello");
            game.Do("click " + Chat + "/Bottom/SendBtn");
            game.WaitFor("label \"You are not in a guild\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Close");
            // Btn_2 is the private channel. Opening it selects the partner and marks the line
            // read, so the button's mark is gone from the same screen.
            game.Do("click " + Chat + "/ChannelGroup/Btn_2");
            screen = game.WaitFor("PART_ChatFriend(Clone)/Name label \"Diao Chan\"");
            Assert.Contains("PART_ChatItem(Clone)[0]/Content label \"Meet me at the bridge.\"", screen);
            Assert.DoesNotContain("ChatBtn/mark", screen);
            // Nothing is typed again: the input still holds "Hello" from the guild attempt, and it
            // now goes out as the second private line.
            game.Do("click " + Chat + "/Bottom/SendBtn");
            game.WaitFor("PART_ChatItem(Clone)[1]/Content label \"Hello\"");
        }
        // The body names channel 2, expression 0 and the selected partner as target, so the
        // message follows the channel chosen at the time of sending.
        Requests.Asked(log, "Chat(3)/", "1 {\"channel\":2,\"content\":\"Hello\",\"expressionId\":0,\"targetPlayerName\":\"Diao Chan\"}");
    }

    [Fact]
    public void OwnLinesAreReadAndEachPrivatePartnerIsListedOnceUntilRead()
    {
        // The player's own name must be set before the list, because a line whose name matches it
        // counts as the player's own.
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { name = "Cao Cao" });
        var chats = PureSingleton<UIChatDataMgr>.instance;
        chats.SetChatList(new List<UIChatSVo>
        {
            new UIChatSVo { channel = ChannelType.Private, name = "Cao Cao", targetPlayerName = "Diao Chan" },
            new UIChatSVo { channel = ChannelType.System, name = "Sun Quan" },
            new UIChatSVo { channel = ChannelType.Private, name = "Lu Bu", targetPlayerName = "Cao Cao" },
            new UIChatSVo { channel = ChannelType.Private, name = "Diao Chan", targetPlayerName = "Cao Cao", isRead = true },
        });
        // Each partner appears once, in order of first appearance. The first partner comes from an
        // own line and again from her reply, and the second comes from a single line.
        Assert.Equal(new[] { "Diao Chan", "Lu Bu" }, chats.FriendList);
        // This partner's only lines are an own line and one marked isRead, so nothing from her is
        // unread.
        Assert.False(chats.HasUnread("Diao Chan"));
        // Only the second partner's line is unread, so it alone lights the red point, and SetRead
        // on that name turns it off.
        Assert.True(chats.GetRedPoint());
        chats.SetRead("Lu Bu");
        Assert.False(chats.GetRedPoint());
    }
}
