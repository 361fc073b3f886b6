using System.Collections.Generic;
using Xunit;

// The guild from the main city's guild button: found or join one, run its members, notice and chat, its buildings,
// boss and hero pieces, and leave it from the settings (told on the main city's chat line).
[Collection("Config")]
public class GuildTests
{
    /// <summary>
    /// Root prefixes end in a slash and panel paths do not, so callers add "/" before child names;
    /// Members is completed with an index such as "[0]" to address one row of the member list.
    /// </summary>
    const string First = "UIFirstPanelRoot/", Second = "UISecondaryPanelRoot/", Top = "UITopBarPanelRoot/UiMainTopPanel(Clone)/";
    const string Join = First + "UIGuildJoinPanel(Clone)", Guild = First + "UIGuildPanel(Clone)", Members = Guild + "/Panel/Grid/PART_member(Clone)";
    const string Create = Second + "UIGuildCreatePanel(Clone)", Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)";

    /// <summary>
    /// The wait for "Wu Navy" in row 1 of the join list holds the test until the guild list has
    /// arrived, because the button click only returns the host's one-line answer.
    /// </summary>
    static GameSession OpenGuild(string user = "tester")
    {
        var game = GameSession.MainCity(user);
        game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Guild");
        game.WaitFor(Join + "/Panel/Grid/PART_Guild(Clone)[1]/GuildName label \"Wu Navy\"");
        return game;
    }

    /// <summary>
    /// Picks the join setting select0 or select1, and type 1 goes out as "type":1. It does not
    /// confirm, because a name the client rejects shows an error dialog instead of the confirm, as
    /// with "W" below.
    /// </summary>
    static void Found(GameSession game, string name, int type = 0)
    {
        game.Click(Join + "/CreateGuildBtn");
        game.Do("type " + Create + "/InputName " + name);
        game.Do("click " + Create + "/Seting/select" + type);
        game.Do("click " + Create + "/ChuanGuildBtn");
    }

    /// <summary>
    /// Waits for the dialog's first button and presses it, wherever the client asks for a yes
    /// before sending.
    /// </summary>
    static void Confirm(GameSession game) => game.Click(Dialog + "/Grid/Btn_0");

    /// <summary>
    /// The dialog is matched only by its label text anywhere on screen, then closed by the dialog's
    /// Close button.
    /// </summary>
    static void Close(GameSession game, string dialog)
    {
        game.WaitFor("label \"" + dialog + "\"");
        game.Do("click " + Dialog + "/Close");
    }

    // The guild's settings show the choice "approval needed" (select1).
    static void ApprovalNeeded(GameSession game)
    {
        game.Do("click " + Guild + "/GuildInfor/SettingBtn");
        // WaitFor returns the whole screen once select1 shows as Selected, and the absence of
        // select1/Normal rules out both states being drawn at once.
        Assert.DoesNotContain("select1/Normal", game.WaitFor(Create + "/Seting/select1/Selected"));
        game.Do("click " + Create + "/ClosedBtn");
    }

    [Fact]
    public void AGuildFoundedUnderACheckedNameIsRunByItsLeader()
    {
        // Listening starts before the host, so the log keeps every request of the run, and it is
        // read only after the using block has shut the host down.
        var log = Requests.Listen();
        using (var game = OpenGuild("veteran"))
        {
            // A one-letter name breaks the 2-to-12 rule, so the error shows with no confirm, and
            // the form is closed by hand before the next try.
            Found(game, "W");
            Close(game, "Use 2 to 12 characters");
            game.Do("click " + Create + "/ClosedBtn");
            // "Wu Navy" is the guild already in the join list, so this attempt ends in the
            // taken-name message.
            Found(game, "Wu Navy");
            Confirm(game);
            game.WaitFor("label \"That guild name is taken\"");
            // Type 1 founds Wei with approval needed, and the founder, announced as Sun Jian,
            // shows as the level-15 leader in row 0.
            Found(game, "Wei", 1);
            Confirm(game);
            game.WaitFor("UINoticePanel(Clone)/Border/Panel/Label label \"Sun Jian has founded the guild Wei!\"");
            Close(game, "Guild founded");
            var screen = game.WaitFor(Guild + "/GuildInfor/GuildName label \"Wei\"");
            Assert.Contains(Members + "[0]/memberName label \"Sun Jian\"", screen);
            Assert.Contains(Members + "[0]/memberLV label \"15\"", screen);
            Assert.Contains(Members + "[0]/memberzhiwu label \"Leader\"", screen);
            ApprovalNeeded(game);

            // Row 2 is promoted through the management menu; the request carries playerId 3002
            // with position 1, and the row then reads Elder.
            game.Do("click " + Members + "[2]/Btn_Management");
            game.Do("click " + Guild + "/Panel/Management/Grid/Btn_PositionUp");
            Confirm(game);
            game.WaitFor(Members + "[2]/memberzhiwu label \"Elder\"");
            // Accepting the first applicant adds Zhang Liao as row 3 and sends playerId 3003 with
            // accept true.
            game.Do("click " + Guild + "/GuildInfor/shenqingBtn");
            game.Click(Second + "UIGuildManagerPanel(Clone)/Panel/Grid/PART_shenqingzhe(Clone)[0]/Btn_Agree");
            game.WaitFor(Members + "[3]/memberName label \"Zhang Liao\"");
            game.Do("click " + Second + "UIGuildManagerPanel(Clone)/CloseBtn");
            game.Do("click " + Guild + "/changegongaoBtn");
            game.Do("type " + Second + "UIGuildChangeNoticePanel(Clone)/Panel/Input Train hard, brothers!");
            game.Click(Second + "UIGuildChangeNoticePanel(Clone)/ChangeBtn");
            game.WaitFor(Guild + "/gonggao label \"Train hard, brothers!\"");
            // This is checked again after the rank change, the accepted applicant and the new
            // notice, so none of those refreshes may reset the join setting.
            ApprovalNeeded(game);

            // Tab Btn4 leads to the guild boss, whose call costs 500 honor; once confirmed, it
            // shows at full health and bossId 1 is sent.
            game.Do("click " + Guild + "/TapBtnPanel/Grid/Btn4");
            game.Click(First + "UIGuildActivityPanel(Clone)/Grid/GBoss");
            game.WaitFor("CenterPart/Call/NeedRongyao label \"Honor needed: 500\"");
            game.Do("click " + First + "UIGuildBossPanel(Clone)/CenterPart/Call/CallBtn");
            Confirm(game);
            game.WaitFor("CenterPart/Fight/Blood/BloodNum label \"100000/100000\"");

            // Tab Btn_1 is chat channel 1; the first expression goes out as expressionId 3001 with
            // content null, and the first chat item draws its sprite.
            game.Do("click " + Top + "MainMenu/ChatBtn");
            game.Click(First + "UIChatPanel(Clone)/ChannelGroup/Btn_1");
            game.Do("click " + First + "UIChatPanel(Clone)/Bottom/ExpressionBtn");
            game.Click(First + "UIChatPanel(Clone)/Expression/Grid/PART_Chat(Clone)[0]");
            game.WaitFor("PART_ChatItem(Clone)[0]/Expression sprite chat_face_1");
        }
        // Asked compares whole lines, so each expected body must match the client's JSON field
        // order and spacing exactly.
        Requests.Asked(log, "UNION(18)/", "1 {\"unionName\":\"Wei\",\"unionIcon\":\"公会图标1\",\"type\":1}", "13 {\"playerId\":3002,\"position\":1}",
            "5 {\"playerId\":3003,\"accept\":true}", "9 {\"notice\":\"Train hard, brothers!\"}", "34 {\"bossId\":1}");
        Requests.Asked(log, "Chat(3)/", "2 {\"channel\":1,\"content\":null,\"expressionId\":3001,\"targetPlayerName\":\"\"}");
    }

    [Fact]
    public void AMemberJoinsPraysTendsTheTreeTradesPiecesAndLeaves()
    {
        // The default user is tester, whose character is named Cao Cao on the main city chat line
        // at the end.
        var log = Requests.Listen();
        using (var game = OpenGuild())
        {
            // Row 1 (Wu Navy, unionId 2) only takes an application, while row 0 (Luoyang Guard,
            // unionId 1) is joined at once; both attempts send command 6.
            game.Do("click " + Join + "/Panel/Grid/PART_Guild(Clone)[1]/InGuildBtn");
            Close(game, "Application sent");
            game.Do("click " + Join + "/Panel/Grid/PART_Guild(Clone)[0]/InGuildBtn");
            Assert.Contains(Members + "[1]/memberzhiwu label \"Member\"", game.WaitFor(Guild + "/GuildInfor/GuildName label \"Luoyang Guard\""));
            // As a plain member, the applications button is not drawn at all.
            Assert.DoesNotContain("GuildInfor/shenqingBtn", game.Screen());
            Close(game, "You joined the guild");

            // Btn3 opens the buildings: praying at the temple sends prayId 1 and gives 10 honor,
            // and the world tree's Btn2 and reward button end in a reward of 2 items.
            game.Do("click " + Guild + "/TapBtnPanel/Grid/Btn3");
            game.Click(First + "UIGuildBuildPanel(Clone)/Grid/Temple");
            game.Click(Second + "UIGuildTempleView(Clone)/Temple/Btn0");
            game.WaitFor("label \"Guild honor +10\"");
            game.Do("click " + Second + "UIGuildTempleView(Clone)/closedBtn");
            game.Click(First + "UIGuildBuildPanel(Clone)/Grid/worldTree");
            game.Click(Second + "UIGuildTreeView(Clone)/worldTree/Btn2");
            game.Click(Second + "UIGuildTreeView(Clone)/worldTree/baidong/Btn_GetReward");
            game.WaitFor("UIGetRewardPanel(Clone)/ItemCost/Grid/PART_Item(Clone)/ItemNum label \"2\"");

            // Back on the guild panel, Btn0 opens hero pieces: a piece request is made and
            // confirmed, then one piece goes to the first request in the list, sending playerId
            // 3001 with num 1.
            game.Do("click " + Top + "TopLeft/HomeBtn/BackBtn");
            game.Click(Guild + "/TapBtnPanel/Grid/Btn0");
            game.Click(First + "UIGuildHeroGivePanel(Clone)/PleaseBtn");
            game.Click(Second + "UIGuildSureWantPanel(Clone)/ChangeBtn");
            Close(game, "Pieces received");
            game.Do("click " + First + "UIGuildHeroGivePanel(Clone)/Panel/Grid/PART_requestPiece(Clone)[0]");
            game.WaitFor("UIGuildGivePiecePanel(Clone)/IhaveNum label \"3\"");
            game.Do("click " + Second + "UIGuildGivePiecePanel(Clone)/ChangeBtn");
            // The count carries colour tags around the 4, so the wait has to match the tags as
            // well as the numbers.
            game.WaitFor("PART_requestPiece(Clone)[0]/PieceNum label \"[ff0000]4[-]/10\"");

            // Leaving goes through the player settings, after which the settings show no guild
            // name and the main city chat line reports the leave.
            game.Do("click " + Top + "TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.Click(Top + "TopLeft/PlayerHead/Icon&Seting");
            game.Click(Second + "UISettingPanel(Clone)/User/SetGuild/ChangeBtn");
            Confirm(game);
            game.WaitFor("SetGuild/GuildName", shown: false);
            game.WaitFor("UiMainCityPanel(Clone)/MiniChat/Mich/Label label \": Cao Cao has left Luoyang Guard\"");
        }
        // Commands sent with no body are logged as the number and a space, which Asked has to
        // match whole.
        Requests.Asked(log, "UNION(18)/", "6 {\"unionId\":2}", "6 {\"unionId\":1}", "31 {\"prayId\":1}", "25 {\"type\":1}", "22 ", "20 ",
            "19 {\"playerId\":3001,\"num\":1}", "8 ");
    }

    [Fact]
    public void AnAppointedElderRanksAmongEldersAndAHandoverMakesTheLeaderAMember()
    {
        // Runs with no host: player 10001 becomes the current player and the president of a
        // four-member guild held in the shared UIGuildDataMgr. xUnit runs the tests of one
        // collection one after another, so these writes do not overlap other Config-collection
        // tests.
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { guid = 10001 });
        // Builds one member entry from id, level and position.
        UIGuildNetVo.UnionMeneberVo M(long id, int level, GuildPosition position) =>
            new UIGuildNetVo.UnionMeneberVo { infoVo = new OtherInfoVo { playerId = id, level = level }, position = position };
        var guild = PureSingleton<UIGuildDataMgr>.instance;
        guild.guildData = new UIGuildNetVo.GetUnionInfoSVo
        {
            myPosition = GuildPosition.PRESIDENT,
            unionMenList = new List<UIGuildNetVo.UnionMeneberVo>
                { M(10001, 5, GuildPosition.PRESIDENT), M(3001, 14, GuildPosition.ELDERS), M(3002, 11, GuildPosition.MEMENBER), M(3003, 13, GuildPosition.MEMENBER) },
        };
        var reception = new UIGuildReception();
        // The push uses the field names playeId and newPistion as they stand; position 1 moves
        // 3003 up beside the elder 3001, ahead of 3002, who stays a member.
        reception.ProcessNetMessage((int)UIGuildCmd.PUSH_NEW_POSITION, "{\"playeId\":3003,\"newPistion\":1}", null);
        Assert.Equal(new long[] { 10001, 3001, 3003, 3002 }, guild.guildData.unionMenList.ConvertAll(a => a.infoVo.playerId));
        // Position 2 for 3001 is a handover: 3001 goes first, and the current player 10001 drops
        // to member and to the end, behind 3002 (level 11 against 5).
        reception.ProcessNetMessage((int)UIGuildCmd.PUSH_NEW_POSITION, "{\"playeId\":3001,\"newPistion\":2}", null);
        Assert.Equal(new long[] { 3001, 3003, 3002, 10001 }, guild.guildData.unionMenList.ConvertAll(a => a.infoVo.playerId));
        // Both myPosition and the entry now at index 3 must read MEMENBER, so the summary field
        // and the list both follow the handover.
        Assert.Equal(GuildPosition.MEMENBER, guild.guildData.myPosition);
        Assert.Equal(GuildPosition.MEMENBER, guild.guildData.unionMenList[3].position);
    }
}
