/*
 * Shows players' evaluations of one card, with paging, likes and a send button. RefreshEvluate
 * clears the input, greys send when cardData.isEvaluate is set, and rebuilds the rows from
 * UIEvaluateDataMgr.EvaluateInfo. Dragging the scroll view far enough requests the next page while
 * the manager's isKeepRequest is set, and hiding the panel sets the page back to 1. Each
 * UICardEvaluateItem holds one entry and sends its like request through UIEvaluateRequest.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UICardEvaluatePanel : UIBasePanel
{
	public UIEventListener.VoidDelegate OnClose;
	public UIEventListener.VoidDelegate OnSend;
	internal CardVo cardData;
	internal UIInput input;

	private GameObject SendBtn;
	private UIGrid grid;
	private UIScrollView scrollView;
	private GameObject PART_Evaluate;
	private List<UICardEvaluateItem> itemList = new List<UICardEvaluateItem>();

	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		input = GameObjectUtil.FindChildComponent<UIInput>(transform, "Input");
		SendBtn = GameObjectUtil.FindChildGO(transform, "SendBtn");
		scrollView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View");
		grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Scroll View/Grid");
		scrollView.onDragFinished = OnDragFinished;
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
		MyEventListener.Get(SendBtn).onClick = OnSend;
	}

	public override void InitData(PanelData panelData)
	{
		cardData = (CardVo)panelData.data;
	}

	protected override void OnShowPanel()
	{
		RefreshEvluate();
	}

	public void RefreshEvluate()
	{
		input.value = string.Empty;
		if (cardData.isEvaluate)
			ColorUtil.Gray(SendBtn, true);
		else
			ColorUtil.Colour(SendBtn);
		RefreshNewPage();
		ScrollViewUtil.ResetPositionToTop(scrollView);
	}

	public void RefreshNewPage()
	{
		UIEvaluateNetVo.GetEvaluateInfoSVo info = PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo;
		// Top-three entries come first, so an index below topThreeList.Count marks a row as top.
		// For example, 3 top entries and 10 regular ones give 13 rows, and only the first 3 show
		// TopMark.
		List<UIEvaluateNetVo.EvaluateVo> list = new List<UIEvaluateNetVo.EvaluateVo>(info.topThreeList);
		list.AddRange(info.evaluateList);
		for (int i = itemList.Count; i < list.Count; i++)
			CreateItem();
		for (int i = 0; i < itemList.Count; i++)
		{
			// Surplus rows are hidden, not destroyed, and are reused when a later page fills the
			// list again.
			itemList[i].go.SetActive(i < list.Count);
			if (i < list.Count)
				itemList[i].UpdateItem(list[i], i < info.topThreeList.Count, info.linedIndexList.Contains(list[i].indexId));
		}
		grid.repositionNow = true;
	}

	private void CreateItem()
	{
		// The prefab is loaded on the first creation and then cached for every later row.
		if (PART_Evaluate == null)
			PART_Evaluate = AssetMgr.LoadUIPrefab("UI_Cards/PART_Evaluate");
		itemList.Add(new UICardEvaluateItem(GameObjectUtil.AddChild(grid.gameObject, PART_Evaluate), this));
	}

	private void OnDragFinished()
	{
		UIEvaluateDataMgr mgr = PureSingleton<UIEvaluateDataMgr>.instance;
		// A new page is asked for only after a drag ends with CurrentPosition().y at 1 or more.
		// The page number is increased before the request, so the request carries the new page.
		if (mgr.isKeepRequest && scrollView.CurrentPosition().y >= 1f)
		{
			mgr.page++;
			UIEvaluateRequest.GetEvaluateInfo(cardData.baseId, mgr.page);
		}
	}

	protected override void OnHidePanel()
	{
		// Resetting the page here makes the next opening start from page 1.
		PureSingleton<UIEvaluateDataMgr>.instance.page = 1;
		base.OnHidePanel();
	}
}

public class UICardEvaluateItem
{
	internal GameObject go;
	private UILabel Name;
	private UILabel Content;
	private UILabel LikeNum;
	private UILabel TimeLabel;
	private GameObject TopMark;
	private GameObject LikeBtn;
	private UIEvaluateNetVo.EvaluateVo vo;
	/// <summary>
	/// While true, the like button ignores clicks. Only UpdateItem changes this state.
	/// </summary>
	private bool isLiked;

	public UICardEvaluateItem(GameObject go, UICardEvaluatePanel parent)
	{
		this.go = go;
		Name = go.FindChildComponent<UILabel>("Name");
		Content = go.FindChildComponent<UILabel>("Content");
		LikeNum = go.FindChildComponent<UILabel>("LikeBtn/Num");
		TimeLabel = go.FindChildComponent<UILabel>("Time");
		TopMark = GameObjectUtil.FindChild(go, "TopMark");
		LikeBtn = GameObjectUtil.FindChild(go, "LikeBtn");
		MyEventListener.Get(LikeBtn).onClick = g =>
		{
			if (isLiked)
				return;
			// Whether the liked entry is one of the top three is stored on the manager before
			// sending, where code that handles the reply can read it.
			PureSingleton<UIEvaluateDataMgr>.instance.isTopThree = PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.topThreeList.Exists(a => a.indexId == vo.indexId);
			UIEvaluateRequest.OnlikeEvaluate(vo.playerId, parent.cardData.baseId, vo.indexId);
		};
	}

	public void UpdateItem(UIEvaluateNetVo.EvaluateVo vo, bool isTop, bool isLiked)
	{
		this.vo = vo;
		this.isLiked = isLiked;
		Name.text = vo.name;
		Content.text = vo.content;
		LikeNum.text = vo.likeNumber.ToString();
		// vo.time goes through TimerUtils.ToDateTime and is shown to the minute.
		TimeLabel.text = TimerUtils.ToDateTime(vo.time).ToString("yyyy-MM-dd HH:mm");
		TopMark.SetActive(isTop);
		if (isLiked)
			ColorUtil.Gray(LikeBtn, true);
		else
			ColorUtil.Colour(LikeBtn);
	}
}
