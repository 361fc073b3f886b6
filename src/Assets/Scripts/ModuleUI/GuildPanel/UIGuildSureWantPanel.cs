/*
 * Confirmation panel with two modes chosen in InitData. With panel data it shows that item as a
 * new request to confirm; with none it shows the player's current request from
 * UIGuildDataMgr.myRequest, with its progress. isInChoice records which mode is active.
 */
using UIFramework;
using UnityEngine;

public class UIGuildSureWantPanel : UIBasePanel
{
    UILabel TitleName;
    UILabel ChangeLab;

    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnChange;


    internal bool isInChoice;

    internal UIGuildPieceMessage messageInfo;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        messageInfo = new UIGuildPieceMessage(GameObjectUtil.FindChildGO(transform, "ItemInfor"));
        TitleName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/TitleName");
        ChangeLab = GameObjectUtil.FindChildComponent<UILabel>(transform, "ChangeBtn/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangeBtn")).onClick = OnChange;
    }

    public override void InitData(PanelData panelData)
    {
        // Any non-null PanelData selects choice mode, even one whose data is null.
        isInChoice = panelData != null;
        if (isInChoice)
        {
            // panelData.data must be an ItemCfg or the cast throws; progress keeps its default of
            // 0, so the bar is empty.
            messageInfo.UpdateItem((ItemCfg)panelData.data);
            TitleName.text = Language.text("UI_Guild_ConfirmRequest");
            ChangeLab.text = Language.text("ui_Confirm");
        }
        else
        {
            messageInfo.UpdateItem(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(UIGuildDataMgr.instance.myRequest.requestItem),UIGuildDataMgr.instance.myRequest.currNum);
            TitleName.text = Language.text("UI_Guild_MyRequest");
            // The button reads Confirm once receiveNum reaches currNum and Receive otherwise:
            // currNum 5 with receiveNum 3 shows Receive.
            ChangeLab.text = UIGuildDataMgr.instance.myRequest.receiveNum >= UIGuildDataMgr.instance.myRequest.currNum ? Language.text("ui_Confirm") : Language.text("ui_Receive");
        }
    }
}
