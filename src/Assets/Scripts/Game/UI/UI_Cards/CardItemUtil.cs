/*
 * Builds and fills card cells for card lists. CardItemNture holds display flags that each
 * PartCardItem reads when binding to its prefab, deciding which child widgets are looked up, shown
 * and updated. CardItemUtil creates single cells from prefabs cached after first load, while
 * CardLibraryView drives two LoopGrids on one grid object and scroll view, one for cards and one
 * for compound pieces, emptying one whenever it fills the other. Data reaches cells wrapped in
 * CardItemData, and UpdateItem dispatches on whichever card instance or config it carries.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// Display flags for a PartCardItem, read at bind time and on every update; by default background,
/// stars and element are shown and the optional overlays are off.
/// </summary>
public class CardItemNture
{
	public bool hasBattleMark;

	/// <summary>
	/// When set, the HPnMP widgets are looked up at bind time and filled from the card's train
	/// values; otherwise those fields stay null.
	/// </summary>
	public bool hasHPnMP;

	public bool hasMark;

	/// <summary>
	/// Used only by config-based updates, to gray the cell when the player does not own the card.
	/// </summary>
	public bool hasGray;

	/// <summary>
	/// When set, the cell is grayed while the card instance is on convoy.
	/// </summary>
	public bool hasEscort;

	/// <summary>
	/// Receives the item on click; when null, the prefab's UIButton component is destroyed instead.
	/// </summary>
	public CardItemClick itemClick;

	public float scale = 1f;

	public bool hasBg = true;

	public bool hasStar = true;

	/// <summary>
	/// Controls both the element and the career sprite.
	/// </summary>
	public bool hasElement = true;

	public CardItemNture(CardItemClick mItemClick = null, float mScale = 1f, bool mHasBg = true, bool mHasStar = true, bool mHasElement = true, bool mHasBattleMark = false, bool mHasHPnMP = false, bool mHasMark = false, bool mHasGray = false, bool mhasEscort = false)
	{
		this.itemClick = mItemClick;
		this.scale = mScale;
		this.hasBg = mHasBg;
		this.hasStar = mHasStar;
		this.hasElement = mHasElement;
		this.hasBattleMark = mHasBattleMark;
		this.hasHPnMP = mHasHPnMP;
		this.hasMark = mHasMark;
		this.hasGray = mHasGray;
		this.hasEscort = mhasEscort;
	}
}
public class CardItemUtil
{
	/// <summary>
	/// Loaded on first use and reused by every later call.
	/// </summary>
	private static GameObject partCardPrefab;

	private static GameObject partCardPiecePrefab;

	/// <summary>
	/// Returns null for a null parent or flags; otherwise adds a prefab copy under the parent
	/// scaled uniformly, e.g. scale 0.8 gives localScale (0.8, 0.8, 0.8).
	/// </summary>
	public static PartCardItem GetCardItem(GameObject parent, CardItemNture itemNture)
	{
		if (parent == null || itemNture == null)
		{
			return null;
		}
		if (partCardPrefab == null)
		{
			partCardPrefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_Card");
		}
		GameObject gameObject = GameObjectUtil.AddChild(parent, partCardPrefab);
		gameObject.transform.localScale = Vector3.one * itemNture.scale;
		return new PartCardItem(gameObject, itemNture);
	}

	public static UICardPieceItem GetCardPieceItem(GameObject parent)
	{
		if (parent == null)
		{
			return null;
		}
		if (partCardPiecePrefab == null)
		{
			partCardPiecePrefab = AssetMgr.LoadUIPrefab("UI_Cards/PART_CardPiece");
		}
		GameObject go = GameObjectUtil.AddChild(parent, partCardPiecePrefab);
		go.transform.localScale = Vector3.one;
		return new UICardPieceItem(go);
	}
}
/// <summary>
/// Each UpdateList empties the other grid first, so only cards or only pieces are visible at a
/// time.
/// </summary>
public class CardLibraryView : IDispose
{
	private LoopGrid<PartCardItem> CardGrid;

	private LoopGrid<UICardPieceItem> PieceGrid;

	public GameObject go
	{
		get;
		private set;
	}

	public CardLibraryView(GameObject mGo, CardItemNture mItemNture)
	{
		this.go = mGo;
		GameObject grid = GameObjectUtil.FindChild(this.go, "Grid");
		UIScrollView sv = this.go.GetComponent<UIScrollView>();
		this.CardGrid = new LoopGrid<PartCardItem>(grid, "UI_Cards/PART_Card", sv);
		// Every card cell the grid creates receives these flags as initArgs[0] in
		// OnBindItemElements.
		this.CardGrid.SetInitArgs(new object[]
		{
			mItemNture
		});
		this.CardGrid.SetGridMessage(155f, 170f, 5);
		this.PieceGrid = new LoopGrid<UICardPieceItem>(grid, "UI_Cards/PART_CardPiece", sv);
		this.PieceGrid.SetGridMessage(155f, 170f, 5);
	}

	public void UpdateList(List<CardVo> mCardList)
	{
		this.PieceGrid.ResetData(null, true);
		List<object> datas = new List<object>();
		mCardList.ForEach(delegate(CardVo a)
		{
			datas.Add(new CardItemData(a));
		});
		this.CardGrid.ResetData(datas, true);
	}

	public void UpdateList(List<PcsCompoundCfg> mCardList)
	{
		// Sorts the caller's list in place. Entries whose piece count meets the first required
		// amount come first; among the rest, higher progress comes first, with the gap scaled by
		// 100 and truncated, e.g. A at 6/10 and B at 3/10 give (0.3 - 0.6) * 100 = -30, so A sorts
		// ahead. Gaps under 0.01 truncate to 0 and count as equal.
		mCardList.Sort(delegate(PcsCompoundCfg a, PcsCompoundCfg b)
		{
			int itemNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(b.TargetCardCfg.pcs[0]);
			if (itemNum >= b.num[0])
			{
				return (PureSingleton<UIBagDataMgr>.instance.GetItemNum(a.TargetCardCfg.pcs[0]) >= a.num[0]) ? 0 : 1;
			}
			float progressB = (float)itemNum / (float)b.num[0];
			itemNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(a.TargetCardCfg.pcs[0]);
			if (itemNum >= a.num[0])
			{
				return -1;
			}
			float progressA = (float)itemNum / (float)a.num[0];
			return (int)((progressB - progressA) * 100f);
		});
		this.CardGrid.ResetData(null, true);
		List<object> datas = new List<object>();
		mCardList.ForEach(delegate(PcsCompoundCfg a)
		{
			datas.Add(a);
		});
		this.PieceGrid.ResetData(datas, true);
	}

	/// <summary>
	/// Touches only the cells the grid has already created; does nothing while it has none.
	/// </summary>
	public void UpdateBattleMark()
	{
		if (this.CardGrid.itemList != null)
		{
			this.CardGrid.itemList.ForEach(delegate(PartCardItem item)
			{
				item.UpdateBattleMark();
			});
		}
	}

	/// <summary>
	/// Configs are shown as cards with a star count of 1.
	/// </summary>
	internal void UpdateList(List<CardCfg> pokedexList)
	{
		this.PieceGrid.ResetData(null, true);
		List<object> datas = new List<object>();
		pokedexList.ForEach(delegate(CardCfg a)
		{
			datas.Add(new CardItemData(a, 1));
		});
		this.CardGrid.ResetData(datas, true);
	}

	public void Dispose()
	{
		if (this.CardGrid != null)
		{
			this.CardGrid.Dispose();
		}
		if (this.PieceGrid != null)
		{
			this.PieceGrid.Dispose();
		}
	}
}
/// <summary>
/// Holds either a card instance or a config with a star count; UpdateItem checks cardVo first.
/// </summary>
public class CardItemData
{
	public CardVo cardVo;

	public CardCfg cardCfg;

	public int cardStar;

	public CardItemData(CardVo vo)
	{
		this.cardVo = vo;
	}

	public CardItemData(CardCfg cfg, int cardStar = 1)
	{
		this.cardCfg = cfg;
		this.cardStar = cardStar;
	}
}
public class PartCardItem : GridPartItem, IDispose
{
	public CardVo cardVo
	{
		get;
		private set;
	}

	public CardCfg cardCfg
	{
		get;
		private set;
	}

	public CardItemNture itemNture
	{
		get;
		private set;
	}

	private UIGrid starGrid;

	private UILabel levelLabel;

	private UISprite iconBg;

	private UITexture iconTexture;

	private UISprite elementSprite;

	private UISprite careerSprite;

	private UISprite backgroundSprite;

	private GameObject HPnMP;

	private UISprite HP;

	private UILabel HPLabel;

	private UISprite MP;

	private UILabel MPLabel;

	private GameObject Mark;

	private GameObject ByFriends;

	private UILabel FriendName;

	public PartCardItem()
	{
	}

	public PartCardItem(GameObject mGo) : this(mGo, new CardItemNture(null, 1f, true, true, true, false, false, false, false, false))
	{
	}

	public PartCardItem(GameObject mGo, CardItemNture mItemNture)
	{
		this.OnBindItemElements(mGo, null, new object[]
		{
			mItemNture
		});
	}

	/// <summary>
	/// The flags must arrive as initArgs[0]; the base call gets none. HPnMP and mark are only
	/// looked up when their flag is on, and ByFriends may be absent from the prefab, so later code
	/// checks these before use.
	/// </summary>
	public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent, new object[0]);
		this.widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Background");
		this.itemNture = (initArgs[0] as CardItemNture);
		this.starGrid = go.transform.Find("Stars").GetComponent<UIGrid>();
		this.levelLabel = go.transform.Find("Level/Label").GetComponent<UILabel>();
		this.iconBg = go.transform.Find("Icon").GetComponent<UISprite>();
		this.iconTexture = go.transform.Find("Icon/Image").GetComponent<UITexture>();
		this.elementSprite = go.transform.Find("Attribute").GetComponent<UISprite>();
		this.careerSprite = go.transform.Find("Attribute/Class").GetComponent<UISprite>();
		this.backgroundSprite = go.transform.Find("Background").GetComponent<UISprite>();
		this.ByFriends = GameObjectUtil.FindChild(go, "ByFriends");
		if (this.ByFriends)
		{
			this.FriendName = GameObjectUtil.FindChildComponent<UILabel>(go, "ByFriends/Label");
		}
		this.starGrid.gameObject.SetActive(this.itemNture.hasStar);
		this.elementSprite.gameObject.SetActive(this.itemNture.hasElement);
		this.careerSprite.gameObject.SetActive(this.itemNture.hasElement);
		this.backgroundSprite.gameObject.SetActive(this.itemNture.hasBg);
		if (this.itemNture.hasHPnMP)
		{
			this.HPnMP = GameObjectUtil.FindChild(go, "HPnMP");
			this.HP = GameObjectUtil.FindChildComponent<UISprite>(this.HPnMP, "HP/HP");
			this.HPLabel = GameObjectUtil.FindChildComponent<UILabel>(this.HPnMP, "HP/Label");
			this.MP = GameObjectUtil.FindChildComponent<UISprite>(this.HPnMP, "MP/MP");
			this.MPLabel = GameObjectUtil.FindChildComponent<UILabel>(this.HPnMP, "MP/Label");
		}
		if (this.itemNture.itemClick != null)
		{
			// The closure captures this item, so the callback receives the cell rather than the
			// clicked GameObject.
			MyEventListener.Get(go).onClick = delegate(GameObject arg)
			{
				this.itemNture.itemClick(this);
			};
		}
		else
		{
			UnityEngine.Object.Destroy(go.GetComponent("UIButton"));
		}
		if (this.itemNture.hasMark)
		{
			this.Mark = GameObjectUtil.FindChild(go, "mark");
		}
	}

	/// <summary>
	/// The GameObject is renamed with the cell index before the null check; a null or
	/// non-CardItemData argument logs an error and leaves the visuals unchanged.
	/// </summary>
	public override void UpdateItem(object itemData)
	{
		CardItemData cardItemData = itemData as CardItemData;
		this.go.name = "Guide_Card_CardItem" + this.index;
		if (cardItemData == null)
		{
			OutLog.LogError(new object[]
			{
				"PartCardItem UpdateItem() data is null."
			});
			return;
		}
		if (cardItemData.cardVo != null)
		{
			this.UpdateItem(cardItemData.cardVo);
		}
		else if (cardItemData.cardCfg != null)
		{
			this.UpdateItem(cardItemData.cardCfg, cardItemData.cardStar);
		}
	}

	/// <summary>
	/// Resets the cell to a blank placeholder: no card, default quality frame, no icon, level 1,
	/// and stars, battle mark, HP/MP, mark and friend badge hidden.
	/// </summary>
	public void UpdateItem()
	{
		this.cardVo = null;
		this.cardCfg = null;
		this.iconBg.spriteName = "CardQuality_1";
		this.iconTexture.mainTexture = null;
		this.levelLabel.text = "LV 1";
		this.elementSprite.spriteName = string.Empty;
		this.careerSprite.spriteName = string.Empty;
		this.starGrid.gameObject.SetActive(false);
		this.go.transform.Find("IntoBattle").gameObject.SetActive(false);
		if (this.HPnMP)
		{
			this.HPnMP.SetActive(false);
		}
		if (this.Mark)
		{
			this.Mark.SetActive(false);
		}
		this.backgroundSprite.spriteName = CardUtil.GetBackground(1);
		if (this.ByFriends)
		{
			this.ByFriends.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the provided card through its config and star count, then overwrites the level label
	/// with the provided level.
	/// </summary>
	public void UpdateItem(UITeamCopyNetVo.ProvideCardVo vo)
	{
		CardCfg cfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(vo.cardBaseId);
		this.UpdateItem(cfg, vo.cardStar);
		this.levelLabel.text = "LV " + vo.cardLv;
	}

	public void UpdateItem(CardVo mCardVo)
	{
		if (mCardVo == null)
		{
			// A null instance clears the cell.
			this.UpdateItem();
			return;
		}
		this.cardVo = mCardVo;
		this.iconBg.spriteName = this.cardVo.stageIconBg;
		this.iconTexture.mainTexture = AssetMgr.LoadIcon(this.cardVo.cfg.icon);
		this.levelLabel.text = "LV " + this.cardVo.level;
		if (this.itemNture.hasElement)
		{
			this.elementSprite.spriteName = CardUtil.GetElementIcon(this.cardVo.element);
			this.careerSprite.spriteName = CardUtil.GetCareerIcon(this.cardVo.career);
		}
		this.starGrid.gameObject.SetActive(this.itemNture.hasStar);
		if (this.itemNture.hasStar)
		{
			this.SetStar(mCardVo.star);
		}
		if (this.itemNture.hasBattleMark)
		{
			this.UpdateBattleMark();
		}
		if (this.itemNture.hasHPnMP)
		{
			this.HPnMP.SetActive(true);
			// The train ratio drives the bar fill directly, and the label shows the stat times
			// that ratio rounded up, e.g. hp 801 with trainHp 0.5 gives 400.5, shown as 401.
			this.HP.fillAmount = (float)mCardVo.trainHp;
			this.HPLabel.text = Mathf.CeilToInt((float)(mCardVo.hp * mCardVo.trainHp)).ToString();
			this.MP.fillAmount = (float)mCardVo.trainMp;
			this.MPLabel.text = Mathf.CeilToInt((float)(mCardVo.mp * mCardVo.trainMp)).ToString();
			// Colour is restored in the other branch so an earlier gray state does not persist.
			if (this.cardVo.isTrainDead)
			{
				ColorUtil.Gray(this.go, false);
			}
			else
			{
				ColorUtil.Colour(this.go);
			}
		}
		if (this.itemNture.hasEscort)
		{
			if (this.cardVo.isConvoy)
			{
				ColorUtil.Gray(this.go, false);
			}
			else
			{
				ColorUtil.Colour(this.go);
			}
		}
		if (this.itemNture.hasMark)
		{
			this.Mark.SetActive(PureSingleton<RedPointManager>.instance.GetCardPoint(this.cardVo.cardId));
		}
		this.backgroundSprite.spriteName = CardUtil.GetBackground(this.cardVo.cfg.cardMinType);
		if (this.ByFriends)
		{
			// The badge needs both a nonzero friend id and a non-empty name; the label text is set
			// either way.
			this.ByFriends.SetActive(this.cardVo.FriendId != 0L && !string.IsNullOrEmpty(this.cardVo.FriendName));
			this.FriendName.text = this.cardVo.FriendName;
		}
	}

	/// <summary>
	/// Shows a config alone at level 1 with the given star count; cardVo keeps its previous value.
	/// </summary>
	public void UpdateItem(CardCfg mCard, int star = 1)
	{
		this.cardCfg = mCard;
		this.iconBg.spriteName = this.cardCfg.stageIconBg;
		this.iconTexture.mainTexture = AssetMgr.LoadIcon(this.cardCfg.icon);
		this.levelLabel.text = "LV 1";
		if (this.itemNture.hasElement)
		{
			this.elementSprite.spriteName = CardUtil.GetElementIcon(this.cardCfg.element);
			this.careerSprite.spriteName = CardUtil.GetCareerIcon(this.cardCfg.career);
		}
		if (this.itemNture.hasStar)
		{
			this.SetStar(star);
		}
		if (this.itemNture.hasGray)
		{
			bool flag = PureSingleton<UICardDataMgr>.instance.HaveThisCard(mCard);
			if (flag)
			{
				ColorUtil.Colour(this.go);
			}
			else
			{
				ColorUtil.Gray(this.go, false);
			}
		}
		this.backgroundSprite.spriteName = CardUtil.GetBackground(mCard.cardMinType);
		if (this.ByFriends)
		{
			this.ByFriends.SetActive(false);
		}
	}

	/// <summary>
	/// The check uses cardVo, so it reflects the last card instance shown in this cell.
	/// </summary>
	public void UpdateBattleMark()
	{
		bool flag = PureSingleton<UIPresetTeamMgr>.instance.isInBattle(this.cardVo);
		if (this.go.transform.Find("IntoBattle"))
		{
			this.go.transform.Find("IntoBattle").gameObject.SetActive(flag);
		}
	}

	/// <summary>
	/// Sets spacing from the count, then shows Star1 up to num and hides the rest of Star1 to
	/// Star7; e.g. num 5 gives width 20 with Star6 and Star7 hidden. repositionNow makes the grid
	/// lay the visible stars out again.
	/// </summary>
	private void SetStar(int num)
	{
		this.starGrid.cellWidth = (float)this.GetStarSpace(num);
		for (int i = 0; i < 7; i++)
		{
			if (i < num)
			{
				this.starGrid.transform.Find("Star" + (i + 1)).gameObject.SetActive(true);
			}
			else
			{
				this.starGrid.transform.Find("Star" + (i + 1)).gameObject.SetActive(false);
			}
		}
		this.starGrid.repositionNow = true;
	}

	/// <summary>
	/// More stars get tighter spacing: up to 4 gives 28, 5 gives 20, 6 gives 16, anything higher
	/// 14.
	/// </summary>
	private int GetStarSpace(int star)
	{
		if (star <= 4)
		{
			return 28;
		}
		if (star == 5)
		{
			return 20;
		}
		if (star == 6)
		{
			return 16;
		}
		return 14;
	}

	/// <summary>
	/// Only drops the icon texture reference; the GameObject is not destroyed here.
	/// </summary>
	public void Dispose()
	{
		if (this.iconTexture)
		{
			this.iconTexture.mainTexture = null;
		}
	}
}
