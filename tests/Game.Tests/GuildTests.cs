using System.Collections.Generic;
using Xunit;

// The guild from the main city's guild button: found or join one, run its members, notice and chat, its buildings,
// boss and hero pieces, and leave it from the settings.
[Collection("Config")]
public class GuildTests
{
    const string Join = "UIFirstPanelRoot/UIGuildJoinPanel(Clone)";
    const string Create = "UISecondaryPanelRoot/UIGuildCreatePanel(Clone)";
    const string Guild = "UIFirstPanelRoot/UIGuildPanel(Clone)";
    const string Members = Guild + "/Panel/Grid/PART_member(Clone)";
    const string Dialog = "UIDialogPanelRoot/UIDialogPanel(Clone)";

    static GameSession OpenGuild()
    {
        var game = GameSession.MainCity();
        game.Do("click UIMainCityPanelRoot/UiMainCityPanel(Clone)/BottomBar/MenuCenter/Grid/Guide_Main_Guild");
        game.WaitFor(Join + "/Panel/Grid/PART_Guild(Clone)[1]/GuildName label \"Wu Navy\"");
        return game;
    }

    static void Found(GameSession game, string name)
    {
        game.Click(Join + "/CreateGuildBtn");
        game.Do("type " + Create + "/InputName " + name);
        game.Do("click " + Create + "/ChuanGuildBtn");
    }

    static void Close(GameSession game, string dialog)
    {
        game.WaitFor("label \"" + dialog + "\"");
        game.Do("click " + Dialog + "/Close");
    }

    [Fact]
    public void AGuildFoundedUnderACheckedNameIsRunByItsLeader()
    {
        var log = Requests.Listen();
        using (var game = OpenGuild())
        {
            Found(game, "W");
            Close(game, "Use 2 to 12 characters");
            game.Do("click " + Create + "/ClosedBtn");
            Found(game, "Wu Navy");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("label \"That guild name is taken\"");
            Found(game, "Wei");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("UINoticePanel(Clone)/Border/Panel/Label label \"Cao Cao has founded the guild Wei!\"");
            Close(game, "Guild founded");
            Assert.Contains(Members + "[0]/memberzhiwu label \"Leader\"", game.WaitFor(Guild + "/GuildInfor/GuildName label \"Wei\""));

            game.Do("click " + Members + "[2]/Btn_Management");
            game.Do("click " + Guild + "/Panel/Management/Grid/Btn_PositionUp");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor(Members + "[2]/memberzhiwu label \"Elder\"");
            Close(game, "Position changed");
            game.Do("click " + Guild + "/GuildInfor/shenqingBtn");
            game.Click("UISecondaryPanelRoot/UIGuildManagerPanel(Clone)/Panel/Grid/PART_shenqingzhe(Clone)[0]/Btn_Agree");
            game.WaitFor(Members + "[3]/memberName label \"Zhang Liao\"");
            game.Do("click UISecondaryPanelRoot/UIGuildManagerPanel(Clone)/CloseBtn");
            game.Do("click " + Guild + "/changegongaoBtn");
            game.Do("type UISecondaryPanelRoot/UIGuildChangeNoticePanel(Clone)/Panel/Input Train hard, brothers!");
            game.Click("UISecondaryPanelRoot/UIGuildChangeNoticePanel(Clone)/ChangeBtn");
            game.WaitFor(Guild + "/gonggao label \"Train hard, brothers!\"");
            Close(game, "Notice changed");

            game.Do("click " + Guild + "/TapBtnPanel/Grid/Btn4");
            game.Click("UIFirstPanelRoot/UIGuildActivityPanel(Clone)/Grid/GBoss");
            game.WaitFor("CenterPart/Call/NeedRongyao label \"Honor needed: 500\"");
            game.Do("click UIFirstPanelRoot/UIGuildBossPanel(Clone)/CenterPart/Call/CallBtn");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("CenterPart/Fight/Blood/BloodNum label \"100000/100000\"");
            game.Do("click UIFirstPanelRoot/UIGuildBossPanel(Clone)/HitRankBtn");
            game.WaitFor("First5Grid/PART_Rank0/PlayerName label \"Xiahou Dun\"");

            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/ChatBtn");
            game.Click("UIFirstPanelRoot/UIChatPanel(Clone)/ChannelGroup/Btn_1");
            game.Do("click UIFirstPanelRoot/UIChatPanel(Clone)/Bottom/ExpressionBtn");
            game.Click("UIFirstPanelRoot/UIChatPanel(Clone)/Expression/Grid/PART_Chat(Clone)[0]");
            game.WaitFor("PART_ChatItem(Clone)[0]/Expression sprite chat_face_1");
        }
        lock (log)
        {
            Assert.Contains("UNION(18)/1 {\"unionName\":\"Wei\",\"unionIcon\":\"公会图标1\",\"type\":0}", log);
            Assert.Contains("UNION(18)/13 {\"playerId\":3002,\"position\":1}", log);
            Assert.Contains("UNION(18)/5 {\"playerId\":3003,\"accept\":true}", log);
            Assert.Contains("UNION(18)/34 {\"bossId\":1}", log);
            Assert.Contains("Chat(3)/2 {\"channel\":1,\"content\":null,\"expressionId\":101,\"targetPlayerName\":\"\"}", log);
        }
    }

    [Fact]
    public void AMemberJoinsPraysTendsTheTreeTradesPiecesAndLeaves()
    {
        var log = Requests.Listen();
        using (var game = OpenGuild())
        {
            game.Do("click " + Join + "/Panel/Grid/PART_Guild(Clone)[1]/InGuildBtn");
            Close(game, "Application sent");
            game.Do("click " + Join + "/Panel/Grid/PART_Guild(Clone)[0]/InGuildBtn");
            Assert.Contains(Members + "[1]/memberzhiwu label \"Member\"", game.WaitFor(Guild + "/GuildInfor/GuildName label \"Luoyang Guard\""));
            Assert.DoesNotContain("GuildInfor/shenqingBtn", game.Screen());
            Close(game, "You joined the guild");

            game.Do("click " + Guild + "/TapBtnPanel/Grid/Btn3");
            game.Click("UIFirstPanelRoot/UIGuildBuildPanel(Clone)/Grid/Temple");
            game.Click("UISecondaryPanelRoot/UIGuildTempleView(Clone)/Temple/Btn0");
            game.WaitFor("label \"Guild honor +10\"");
            game.Do("click UISecondaryPanelRoot/UIGuildTempleView(Clone)/closedBtn");
            game.Click("UIFirstPanelRoot/UIGuildBuildPanel(Clone)/Grid/worldTree");
            game.Click("UISecondaryPanelRoot/UIGuildTreeView(Clone)/worldTree/Btn2");
            game.Click("UISecondaryPanelRoot/UIGuildTreeView(Clone)/worldTree/baidong/Btn_GetReward");
            game.WaitFor("UIGetRewardPanel(Clone)/ItemCost/Grid/PART_Item(Clone)/ItemNum label \"2\"");
            game.Do("click UIFirstPanelRoot/UIGuildBuildPanel(Clone)/Grid/Smelting");
            game.WaitFor("UIGuildSmeltView(Clone)/Smelting/JINdu/jindu label \"[ff0000]50[-]/100\"");

            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/BackBtn");
            game.Click(Guild + "/TapBtnPanel/Grid/Btn0");
            game.Click("UIFirstPanelRoot/UIGuildHeroGivePanel(Clone)/PleaseBtn");
            game.Click("UISecondaryPanelRoot/UIGuildSureWantPanel(Clone)/ChangeBtn");
            Close(game, "Pieces received");
            game.Do("click UIFirstPanelRoot/UIGuildHeroGivePanel(Clone)/Panel/Grid/PART_requestPiece(Clone)[0]");
            game.WaitFor("UIGuildGivePiecePanel(Clone)/IhaveNum label \"3\"");
            game.Do("click UISecondaryPanelRoot/UIGuildGivePiecePanel(Clone)/ChangeBtn");
            game.WaitFor("PART_requestPiece(Clone)[0]/PieceNum label \"[ff0000]4[-]/10\"");
            Close(game, "Piece given");

            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/HomeBtn/Guide_TopBar_HomeBtn");
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/PlayerHead/Icon&Seting");
            game.Click("UISecondaryPanelRoot/UISettingPanel(Clone)/User/SetGuild/ChangeBtn");
            game.Click(Dialog + "/Grid/Btn_0");
            game.WaitFor("SetGuild/GuildName", shown: false);
        }
        lock (log)
            foreach (string request in new[] { "6 {\"unionId\":2}", "6 {\"unionId\":1}", "31 {\"prayId\":1}", "25 {\"type\":1}", "22 ", "20 ", "19 {\"playerId\":3001,\"num\":1}", "8 " })
                Assert.Contains("UNION(18)/" + request, log);
    }

    [Fact]
    public void AnAppointedElderRanksAmongEldersAndAHandoverMakesTheLeaderAMember()
    {
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { guid = 10001 });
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
        reception.ProcessNetMessage((int)UIGuildCmd.PUSH_NEW_POSITION, "{\"playeId\":3003,\"newPistion\":1}", null);
        Assert.Equal(new long[] { 10001, 3001, 3003, 3002 }, guild.guildData.unionMenList.ConvertAll(a => a.infoVo.playerId));
        reception.ProcessNetMessage((int)UIGuildCmd.PUSH_NEW_POSITION, "{\"playeId\":3001,\"newPistion\":2}", null);
        Assert.Equal(new long[] { 3001, 3003, 3002, 10001 }, guild.guildData.unionMenList.ConvertAll(a => a.infoVo.playerId));
        Assert.Equal(GuildPosition.MEMENBER, guild.guildData.myPosition);
        Assert.Equal(GuildPosition.MEMENBER, guild.guildData.unionMenList[3].position);
    }
}
