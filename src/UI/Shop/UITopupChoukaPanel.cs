/*
 * Reveals the rewards in an OpenTreasureSVo one at a time and in random order. OnShowPanel sets
 * the box sprites, takes the item and card lists and calls ShowItem after 200 ms. Each ShowItem
 * call forces the running reveal to finish and schedules the previous slot to hide. It then draws
 * a random remaining reward and shows it on a reused inactive slot or a newly created one. Card
 * reveals clear isWantNext until their showcase starts, and ShowItem does nothing while it is
 * false. When no rewards remain, the next call hides all slots and posts Hide_View for
 * EPanelID.Treasure.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 充值专区抽道具界面
/// </summary>
public class UITopupChoukaPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnNext;

    private UISprite baoxiang1;
    private UISprite baoxiang2;
    private UISprite baoxiang3;
    private UILabel ResidualNum;

    private GameObject GETAnchor;

    private UIShopNetVo.OpenTreasureSVo data;

    private int residual;
    /// <summary>
    /// Setting this also rewrites the remaining-count label, so the two never drift apart.
    /// </summary>
    private int Residual
    {
        get { return residual; }
        set
        {
            residual = value;
            ResidualNum.text = value.ToString();
        }
    }

    private GameObject PART_ChoukaItem;
    private List<RewardItemVo> itemList;
    private List<RewardCardVo> cardList;
    private List<UITopupChoukaItem> showItemList = new List<UITopupChoukaItem>();

    /// <summary>
    /// 是否已经请求下一次展示
    /// </summary>
    public bool isWantNext = true;
    /// <summary>
    /// 开始倒计时
    /// </summary>
    private bool isStart;

    /// <summary>
    /// 当前显示的Item
    /// </summary>
    private UITopupChoukaItem curShow
    {
        get
        {
            // The first slot whose reveal animation is still running, or null when none is.
            return showItemList.Find(a => a.IsShowing);
        }
    }

    protected  override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        baoxiang1 = GameObjectUtil.FindChildComponent<UISprite>(transform, "baoxiangdonghua/baoxiang1");
        baoxiang2 = GameObjectUtil.FindChildComponent<UISprite>(transform, "baoxiangdonghua/baoxiang2");
        baoxiang3 = GameObjectUtil.FindChildComponent<UISprite>(transform, "baoxiangdonghua/baoxiang3");
        ResidualNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "baoxiangdonghua/ResidualNum/Label");

        GETAnchor = GameObjectUtil.FindChildGO(transform, "Panel/GETAnchor");

        PART_ChoukaItem = AssetMgr.LoadUIPrefab("UI_TopupAndShop/PART_ChoukaItem");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guild_Chouka_BJTexture")).onClick = OnNext;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        data = (UIShopNetVo.OpenTreasureSVo)panelData.data;
    }

    protected override void OnShowPanel()
    {
        TreasureTypeCfg cfg = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetCfg(data.tresureType);

        baoxiang1.spriteName = cfg.icon;
        // The icon name is concatenated, so an icon named x gives the sprites x2 and x3.
        baoxiang2.spriteName = cfg.icon + 2;
        baoxiang3.spriteName = cfg.icon + 3;

        // These are the same list objects as in data, so the Remove calls in ShowItem also empty
        // the lists inside the response.
        itemList = data.rewardResultVo.items;
        cardList = data.rewardResultVo.cards;
        Residual = itemList.Count + cardList.Count;

        isStart = false;
        TimerBaseManager<TimerManager>.instance.DoOnce(200, () =>
        {
            isStart = true;
            ShowItem();
        }, false);
    }

    /// <summary>
    /// 随机出现一个
    /// </summary>
    internal void ShowItem()
    {
        // Three gates: the panel must be shown, no card showcase may be pending, and the 200 ms
        // start delay must have passed.
        if (!IsShown || !isWantNext || !isStart)
            return;

        if (Residual > 0)  //还有未抽取的
        {
            if (curShow != null)  //结束上一个的动画
            {
                // An active slot that has finished animating is the one revealed before the
                // current one; it is hidden now, and its delayed hide is cancelled.
                UITopupChoukaItem hideItem = showItemList.Find(a => a.go.activeSelf && !a.IsShowing);
                if (hideItem != null)
                {
                    hideItem.HideItem();
                    TimerBaseManager<TimerManager>.instance.RemoveHandler(hideItem.HideItem);
                }
                curShow.SetAnimationFinish();
            }

            // By this point the forced finish has stopped the current slot's animation, so this
            // finds that slot and hides it 400 ms later.
            TimerBaseManager<TimerManager>.instance.DoOnce(1, () =>
            {
                UITopupChoukaItem hideItem = showItemList.Find(a => a.go.activeSelf && !a.IsShowing);
                if (hideItem != null)
                {
                    TimerBaseManager<TimerManager>.instance.DoOnce(400, hideItem.HideItem);
                }
            });

            #region 随机Item

            UITopupChoukaItem showitem = showItemList.Find(a => !a.go.activeSelf);
            if (showitem == null)
            {
                showitem = CreateShowItem();
            }

            // Items take the low indices and cards the high ones. Example: 3 items and 2 cards
            // give Residual 5; index 4 picks cards[1].
            int index = Random.Range(0, Residual);

            if (index >= itemList.Count)  //抽到英雄
            {
                RewardCardVo cardVo = cardList[index - itemList.Count];
                cardList.Remove(cardVo);

                showitem.UpdateItem(cardVo.cardBaseId, cardVo.star, true);
            }
            else
            {
                RewardItemVo itemVo = itemList[index];
                itemList.Remove(itemVo);

                showitem.UpdateItem(itemVo.itemId, itemVo.num);
            }

            #endregion

            // Recounted from the shrunken lists, so the label drops by exactly one per reveal.
            Residual = itemList.Count + cardList.Count;
        }
        else  //抽完了，关闭面板
        {
            showItemList.ForEach(a => a.HideItem());
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Treasure);
        }
    }

    /// <summary>
    /// New slots are parented under GETAnchor and kept in showItemList so later reveals can reuse
    /// them once hidden.
    /// </summary>
    private UITopupChoukaItem CreateShowItem()
    {
        GameObject item = GameObjectUtil.AddChild(GETAnchor, PART_ChoukaItem);
        UITopupChoukaItem topupItem = new UITopupChoukaItem(item, this);

        showItemList.Add(topupItem);

        return topupItem;
    }
}
