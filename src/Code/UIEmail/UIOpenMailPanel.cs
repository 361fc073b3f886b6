/*
 * Shows one mail passed as an EmailInfoVo in the panel data. It sets the title and body, localized
 * with parameters when isNeedTurn is set, a Get or Delete button label, and an attachment grid of
 * items plus cards with a nonzero id. UIOpenMailLogic sets OnGet and OnClose, which are bound to
 * the two buttons. Hiding disposes the grid and unloads unused assets.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIOpenMailPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnGet;

    public UIEventListener.VoidDelegate OnClose;

    internal EmailInfoVo data;

    private UILabel MailName;
    private UILabel Content;
    private UIScrollView ContentView;
    private UILabel BtnLabel;
    private LoopGrid<UIEMailGoodsItem> itemGird;


    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        MailName = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Title/MailName");
        Content = GameObjectUtil.FindChildComponent<UILabel>(transform, "TextPanel/Label");
        ContentView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "TextPanel");
        BtnLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Btn_Get/Label");
        
            itemGird = new LoopGrid<UIEMailGoodsItem>(GameObjectUtil.FindChildGO(transform, "ItemPanel/Grid"),
                "UI_Email/PART_MailItem", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "ItemPanel"));
            itemGird.SetGridMessage(200, 110, 1);
    }

     
    protected override void AddDelegate()
    {
        // The buttons receive the delegate values held now; OnGet and OnClose must be set before
        // this runs.
        MyEventListener.Get(transform.Find("Btn_Get").gameObject).onClick = OnGet;
        MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        data = panelData.data as EmailInfoVo;
        MailName.text = data.isNeedTurn ? Language.text(data.name) : data.name;
        // paramList goes through TextUtil.ParamToLocal and fills the language entry's format
        // arguments.
        Content.text = data.isNeedTurn ? Language.text(data.content, TextUtil.ParamToLocal(data.paramList).ToArray()) : data.content;
        // RefreshData empties the grid, so it must come before UpdateList, which fills it.
        RefreshData();
        UpdateList();
    }

    public void UpdateList()
    {
        List<object> datas = new List<object>();
        data.items.ForEach(a => datas.Add(a));
        // Cards with cardId 0 are skipped.
        data.cards.ForEach(a => { if (a.cardId != 0) { datas.Add(a); } });
        itemGird.ResetData(datas);
    }

    internal void RefreshData()
    {
        // A mail with 2 items and isGetItem false shows Get; after a claim, or with no
        // attachments, it shows Delete.
        BtnLabel.text = ((data.items.Count > 0 || data.cards.Count > 0) && !data.isGetItem) ? Language.text("ui_mail_Get")
            : Language.text("ui_mail_Delete");
        // Empties the attachment grid; a RefreshData call on its own leaves the grid empty.
        itemGird.ResetData(null);
    }

    protected override void OnHidePanel()
    {
        if (itemGird != null) { itemGird.Dispose(); }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
