/*
 * Presents a newly obtained card: name, element and career icons, stars, attributes, a rendered
 * model, a description popup and, when isDecompose is set, the pieces it converts into. InitData
 * stores the CardVo and OnShowPanel passes it to ShowCard. For three ways of obtaining a card,
 * ShowCard first plays a background tween and particle effect and swaps in the main panel on a
 * timer; for any other way it shows the main panel at once. OnHidePanel clears textures, destroys
 * the model and unloads unused assets.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

//获得英雄界面
public class UIGetCardPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnGetQuit;
    public UIEventListener.VoidDelegate OnDetails;
    public UIEventListener.VoidDelegate OnDetailsQuit;
    CardVo card;
    UICardAttributeView attributeView;
    UISprite elementSprite;
    UISprite careerIcon;
    UILabel cardName;
    UIGrid starGrid;
    List<GameObject> Stars = new List<GameObject>();
    UITexture cardTexture;
    GameObject Introduce;
    UIScrollView descView;
    UILabel PropsDescription;
    GameObject ChangeFragment;
    UILabel ChangeLab;
    internal UIModel model;

    internal GameObject GetCardPanel;

    TweenPosition effect;
    GameObject BackGet;

    UITexture CardBigIcon;

    UITweener[] BG_TWs;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Waiting;
    }

    public override void BgClickEvent()
    {
        // A background click acts like the Get button.
        OnGetQuit( gameObject );
    }

    protected override void OnBindPanelElements()
    {
        GetCardPanel = GameObjectUtil.FindChildGO( transform, "GetPanel" );

        effect = GameObjectUtil.FindChildComponent<TweenPosition>( transform, "Particle System" );
        BackGet = GameObjectUtil.FindChildGO( transform, "BackGet" );

        attributeView = new UICardAttributeView( null, GameObjectUtil.FindChild( GetCardPanel, "CardData" ) );
        elementSprite = GameObjectUtil.FindChildComponent<UISprite>( GetCardPanel, "Bottom/StarsAndName/Image" );
        careerIcon = GameObjectUtil.FindChildComponent<UISprite>( GetCardPanel, "Bottom/StarsAndName/QualityAndName/Quality" );
        cardName = GameObjectUtil.FindChildComponent<UILabel>( GetCardPanel, "Bottom/StarsAndName/QualityAndName/Name" );
        //Stars
        var starTr = GameObjectUtil.FindChildTrans( GetCardPanel, "Bottom/StarsAndName/Stars" );
        starGrid = starTr.GetComponent<UIGrid>();
        // Stars are found by name from Star0 to the child count minus one, so the prefab's child
        // count sets the maximum star display.
        for( int i = 0; i < starTr.childCount; i++ )
        {
            Stars.Add( GameObjectUtil.FindChildGO( starTr, "Star" + i ) );
        }
        //Left
        cardTexture = GameObjectUtil.FindChildComponent<UITexture>( GetCardPanel, "CardTexture" );
        //Props
        Introduce = GameObjectUtil.FindChild( GetCardPanel, "Introduce" );
        // The description popup starts hidden and is toggled through ShowIntroduce.
        Introduce.SetActive( false );
        descView = GameObjectUtil.FindChildComponent<UIScrollView>( Introduce, "Panel" );
        PropsDescription = GameObjectUtil.FindChildComponent<UILabel>( GetCardPanel, "Introduce/Panel/PropsDescription" );
        //splice
        ChangeFragment = GameObjectUtil.FindChild( GetCardPanel, "ChangeFragment" );
        ChangeLab = GameObjectUtil.FindChildComponent<UILabel>( GetCardPanel, "ChangeFragment/Label" );

        // Gathers every tweener under BackGet so they can all be restarted together.
        BG_TWs = BackGet.GetComponentsInChildren<UITweener>();
        CardBigIcon = GameObjectUtil.FindChildComponent<UITexture>( BackGet, "CarZhuan/Card/GameObject/zheng/CardBigIcon" );
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get( GameObjectUtil.FindChild( GetCardPanel, "Bottom/GetBtn" ) ).onClick = OnGetQuit;
        MyEventListener.Get( GameObjectUtil.FindChild( GetCardPanel, "DetailsBtn" ) ).onClick = OnDetails;
        MyEventListener.Get( GameObjectUtil.FindChild( GetCardPanel, "Introduce/CloseBtn" ) ).onClick = OnDetailsQuit;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        card = (CardVo)panelData.data;
    }

    protected override void OnShowPanel()
    {
        ShowCard( card );
    }

    internal void ShowCard(CardVo card)
    {
        switch (card.wayType)
        {
            case GameType.GetWayType.FUBEN:
            case GameType.GetWayType.SUPEREVOLUTION:
            case GameType.GetWayType.CARDCOMPOUND:
                GetCardPanel.SetActive( false );
                BackGet.SetActive( true );
                effect.gameObject.SetActive( true );
                BG_TWs.ForEach( a => { a.ResetToBeginning(); a.PlayForward(); } );
                effect.ResetToBeginning();
                effect.PlayForward();
                // The swap fires after the effect's delay plus three fifths of its duration, in
                // milliseconds: a delay of 0.5 and a duration of 2 gives (0.5 + 1.2) * 1000 =
                // 1700.
                TimerBaseManager<TimerManager>.instance.DoOnce( ( int )( ( effect.delay + effect.duration / 5 * 3 ) * 1000 ), new Handler( delegate ()
                {
                    BackGet.SetActive( false );
                    GetCardPanel.SetActive( true );
                } ) );
                CardBigIcon.mainTexture = AssetMgr.LoadIcon( card.cfg.halfBody );
                break;
            default:
                GetCardPanel.SetActive( true );
                BackGet.SetActive( false );
                effect.gameObject.SetActive( false );
                break;
        }

        attributeView.UpdateData( card ,true);
        elementSprite.spriteName = CardUtil.GetElementIcon( card.cfg.element );
        careerIcon.spriteName = CardUtil.GetCareerIcon( card.cfg.career );

        cardName.text = card.cfg.name;
        for( int i = 0; i < Stars.Count; i++ )
        {
            // Star i is visible when i < star, so 3 stars shows Star0 to Star2.
            Stars[i].SetActive( i < card.star );
        }
        // The grid is repositioned so the visible stars close up around the hidden ones.
        starGrid.repositionNow = true;
        // A new model is made on each show; OnHidePanel destroys the one held in this field.
        model = new UIModel( card.cfg, false );
        cardTexture.mainTexture = model.modelTexture;
        PropsDescription.text = card.cfg.description;

        ChangeFragment.SetActive( card.isDecompose );
        if( card.isDecompose )
        {
            StringBuilder sb = new StringBuilder();
            // Pieces are paired by index: name from cfg.pcs[i], count from PcsCfg.value[i]. They
            // are joined as "namexcount" with commas and no spaces.
            for( int i = 0; i < card.PcsCfg.value.Count; i++ )
            {
                sb.Append( BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName( card.cfg.pcs[i] ) + "x" + card.PcsCfg.value[i] );
                if( i < card.PcsCfg.value.Count - 1 )
                {
                    sb.Append( "," );
                }
            }

            ChangeLab.text = Language.text( "ui_card_changeFragment", sb.ToString() );
        }

    }

    internal void ShowIntroduce(bool isShow)
    {
        Introduce.SetActive( isShow );
        // The scroll view returns to the top on both show and hide.
        ScrollViewUtil.ResetPositionToTop( descView );
    }

    protected override void OnHidePanel()
    {
        if( cardTexture )
        {
            cardTexture.mainTexture = null;
        }
        if( CardBigIcon )
        {
            CardBigIcon.mainTexture = null;
        }
        if( model != null )
        {
            model.Destroy();
        }
        base.OnHidePanel();
        // Runs after the textures are cleared and the model destroyed, so their assets can be
        // unloaded.
        Resources.UnloadUnusedAssets();
    }
}
