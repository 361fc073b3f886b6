/*
 * Shows one card that can be assembled from pieces, as a grid cell. OnBindItemElements looks up
 * the child widgets once and wires the click and long-press handlers. UpdateItem then stores a
 * PcsCompoundCfg, and UpdateData compares the bag's piece counts with the required counts. That
 * result decides whether the icon is grey and whether the summon button or a collection progress
 * bar is shown. The handlers read CurCard and data, which are set only by UpdateItem and
 * UpdateData, so the cell must be updated before it is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;



public class UICardPieceItem : GridPartItem, IDispose
{
	private List<GameObject> StarList = new List<GameObject>();
	private UISprite Background;
	private UISprite Icon;
	private UITexture Image;
	private UIGrid Stars;
	private UISprite Attribute;
	private UISprite Class;
 
	private GameObject SummonBtn;
	private GameObject CollectRate;
	private UISprite CollectRateValue;
	private UILabel CollectRateLab;

	internal CardCfg CurCard;

	private PcsCompoundCfg data;

	public UICardPieceItem()
	{
	}

	public UICardPieceItem(GameObject go)
	{
		this.OnBindItemElements(go, null);
	}

	public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Background");
		Background = go.transform.Find("Background").GetComponent<UISprite>();
		Icon = go.transform.Find("Icon").GetComponent<UISprite>();
		Image = go.transform.Find("Icon/Image").GetComponent<UITexture>();
		Transform stars = go.transform.Find("Stars");
		Stars = stars.GetComponent<UIGrid>();
		// Each child index i is looked up by the name "Star" + i, so the Stars children must be
		// named Star0, Star1 and so on without gaps.
		for (int i = 0; i < stars.childCount; ++i)
			StarList.Add(stars.Find("Star" + i).gameObject);

		Attribute = go.transform.Find("Attribute").GetComponent<UISprite>();
		Class = go.transform.Find("Attribute/Class").GetComponent<UISprite>();
		 
		SummonBtn = GameObjectUtil.FindChild(go, "SummonBtn");
		CollectRate = GameObjectUtil.FindChild(go, "CollectRate");
		CollectRateValue = go.transform.Find("CollectRate/Sprite").GetComponent<UISprite>();
		CollectRateLab = go.transform.Find("CollectRate/Label").GetComponent<UILabel>();

		MyEventListener.Get(go).onClick = g =>
		{
			// The change-piece panel gets the first piece item of the card and its required count,
			// data.num[0].
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardChangePiece, new UIFramework.PanelData(new UICardChangePieceData(BaseCfgHelper<ItemCfgHelper,ItemCfg>.instance.GetCfg(CurCard.pcs[0]), data.num[0])));
		};
		// The delay is 300. When the handler gets true it opens the item details at this cell's UI
		// position; when it gets false it hides them.
		MyEventListener.Get(go).AddDelayPress((g, b) =>
		{
			if (b)
				MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ItemDetails, new PanelData(new UIBagItemDetailsData(CurCard, go.transform.UIPosition(), Vector2.zero)));
			else
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.ItemDetails);
		}, 300);
	}
	public override void UpdateItem(object itemData)
	{
		data = itemData as PcsCompoundCfg;
		if (data == null)
		{
			OutLog.LogError("UICardPieceItem UpdateItem() data is null");
			return;
		}
		UpdateData();
	}

	public void UpdateData()
	{
		// Adding index gives every cell and its button a distinct object name.
		go.name = "Guide_Card_PieceItem" + index;
		SummonBtn.name = "Guide_Card_PieceItemBtn" + index;
		List<GoodsSVo> pieceVo = new List<GoodsSVo>();
		CurCard = data.TargetCardCfg;
        bool enough = true;
        // CurCard.pcs and data.num are read as parallel lists. enough becomes false when any piece
        // is missing from the bag or is below its count. Example: one piece id, num[0] = 50, bag
        // holds 30, so enough is false.
        for (int i = 0; i < CurCard.pcs.Count; ++i)
        {
            pieceVo.Add(PureSingleton<UIBagDataMgr>.instance.GetItemByCfgID(CurCard.pcs[i]));
			if (enough && (pieceVo[i] == null || pieceVo[i].goodsNum < data.num[i]))
				enough = false;
		}

		ColorUtil.SetGray(Icon, !enough);
		ColorUtil.SetGray(Image, !enough);
		Image.mainTexture = AssetMgr.LoadIcon(CurCard.icon);
		// Star i is shown only when i < targetStar. With five stars and targetStar 3, Star0 to
		// Star2 are visible.
		for (int i = 0; i < StarList.Count; ++i)
			StarList[i].SetActive(i < data.targetStar);
		// Requests a layout pass so the hidden stars leave no gaps.
		Stars.repositionNow = true;
		Attribute.spriteName = CardUtil.GetElementIcon(CurCard.element);
		Class.spriteName = CardUtil.GetCareerIcon(CurCard.career);
		Background.spriteName = CardUtil.GetBackground(CurCard.cardMinType);
		SummonBtn.SetActive(enough);
		CollectRate.SetActive(!enough);
		if (!enough)
		{
			// Progress uses only the first piece. Example: 30 of 50 gives a fill of 0.6. A missing
			// item gives 0.
			CollectRateValue.fillAmount = pieceVo[0] == null ? 0 : (float)pieceVo[0].goodsNum / data.num[0];
			CollectRateLab.text = TextUtil.GetProgressText(pieceVo[0] == null ? 0 : pieceVo[0].goodsNum, data.num[0], false);
		}
		if (enough)
			ColorUtil.Colour(go);
		else
			ColorUtil.Gray(go, false);

        // The handler is reassigned on every update so that it compounds the current card's first
        // piece id.
        MyEventListener.Get(SummonBtn).onClick = g =>
        {
            UICardRequest.CompoundCard(CurCard.pcs[0]);
        };
	}
	public void Dispose()
	{
		// Drops the texture reference held by the icon image.
		if (Image)
			Image.mainTexture = null;
	}
}
