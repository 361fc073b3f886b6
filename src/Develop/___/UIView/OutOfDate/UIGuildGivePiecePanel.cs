/*
 * Secondary panel for giving an item piece to another guild member's request. InitData stores the
 * RequestGiveVo. OnShowPanel fills the item info, a title naming the requester, and how many of
 * that item the player owns. The Give and Close buttons only forward to delegates that the owner
 * of the panel assigns.
 */
using UIFramework;
using UnityEngine;

public class UIGuildGivePiecePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnGive;
    internal UIGuildPieceMessage messageInfo;
    UILabel TitleName;
    UILabel IhaveNum;
    UILabel GuildMoney;
    internal UIGuildNetVo.RequestGiveVo curData;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        messageInfo = new UIGuildPieceMessage(GameObjectUtil.FindChildGO(transform, "ItemInfor"));
        TitleName = GameObjectUtil.FindChildComponent<UILabel>(transform, "TitleName");
        IhaveNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "IhaveNum");
        GuildMoney = GameObjectUtil.FindChildComponent<UILabel>(transform, "gonghuibi/Label");
        // The cost label is filled once at bind time from a fixed WorldRule value, so it is not
        // refreshed on show.
        GuildMoney.text = WorldRule.guild_givePiece_moneyNum.ToString();
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnGive;

    }
    public override void InitData(PanelData panelData)
    {
        // OnShowPanel reads curData's fields, so InitData must receive a RequestGiveVo before the
        // panel shows.
        curData = panelData.data as UIGuildNetVo.RequestGiveVo;
    }

    protected override void OnShowPanel()
    {
        // curData.currNum is the amount already given toward the request, and it is passed with
        // the item config for display.
        messageInfo.UpdateItem(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(curData.requestItem), curData.currNum);

        TitleName.text = Language.text("ui_guild_otherWant",curData.playerName);
        // The owned count comes from the player's bag, not from the request, so it shows the
        // giver's own stock.
        IhaveNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(curData.requestItem).ToString();
    }
}
