/*
 * Replays a loot result round by round. InitData takes the result (gadget) and the target convoy
 * (CurrentEnemy) from UIEscortDataMgr. OnShowPanel resets the view, fills both card rows and, 1 s
 * later, starts StartAnimation. Each call of StartAnimation shows one card pair and then arms
 * timers: the hit effect at 2.3 s, the score and greying of the loser at 2.8 s, and the next round
 * at 3.8 s. All of these callbacks share CurrentIndex. When every detail has been shown,
 * OnFinished displays victory or defeat, based on the number of wins.
 */
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;

public class UIEscortFightPanel : UIBasePanel
{
    /// <summary>
    /// 掠夺结果
    /// </summary>
    internal UIEscortNetVo.GadGetSVo data;
    /// <summary>
    /// 敌方车队
    /// </summary>
    internal UIEscortNetVo.GameConvoySVo enemyData;

    // Enemy
    #region Component Define
    //数据开始
    UITexture EnemyIcon;
    UILabel EnemyName;
    /// <summary>
    /// Slots bound by index to children PART_Card0, PART_Card1 and so on. Slot i holds enemy card i
    /// and is greyed when round i is won.
    /// </summary>
    List<PartCardItem> EnemyCardList = new List<PartCardItem>();

    UILabel WinNum;
    /// <summary>
    /// Tweeners under the Fight node. InitPanel resets and disables them, and SetPKCard replays
    /// them each round.
    /// </summary>
    UITweener[] FightAnimation;
    GameObject FightEff;
    GameObject Our;
    UISprite MyAttribute;
    UIEffectLabel MyFightForce;
    UITexture MyBigIcon;
    GameObject MyKezhi;

    GameObject Enemy;
    UISprite EnemyAttribute;
    UIEffectLabel EnemyFightForce;
    UITexture EnemyBigIcon;
    GameObject EnemyKezhi;

    UILabel FailNum;

    GameObject WinOrLost;
    GameObject ContainerVictory;
    UISprite MoneyIcon;
    UILabel MoneyNum;
    GameObject ContainerFail;

    /// <summary>
    /// Victory and defeat tweeners, replayed from the start in OnFinished.
    /// </summary>
    UITweener[] WinAnimation;
    UITweener[] FailAnimation;
    //数据结束

    List<PartCardItem> MyCardList = new List<PartCardItem>();
    //编辑器界面组件关联结束
    #endregion

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        EnemyIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "Enemy/DIPlayer/PlayerIcon");
        EnemyName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Enemy/DIPlayer/NameLabel");

        Transform gGrid = transform.Find("Enemy/Grid");
        // Creates one slot per child of the grid, so the grid must contain children named
        // PART_Card0 up to PART_Card(count-1).
        int cardCount = gGrid.childCount;
        for (int i = 0; i < cardCount; i++)
        {
            EnemyCardList.Add(new PartCardItem(GameObjectUtil.FindChildGO(gGrid, "PART_Card" + i)));
        }

        Transform gGrid2 = transform.Find("Our/Grid");
        int cardCount2 = gGrid2.childCount;
        for (int i = 0; i < cardCount2; i++)
        {
            MyCardList.Add(new PartCardItem(GameObjectUtil.FindChildGO(gGrid2, "PART_Card" + i)));
        }

        WinNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Our/Win/Num");
        Transform gFight = transform.Find("Fight");
        FightAnimation = gFight.GetComponentsInChildren<UITweener>();
        FightEff = GameObjectUtil.FindChildGO(gFight, "gongji");
        Our = GameObjectUtil.FindChildGO(gFight, "Our");
        MyAttribute = GameObjectUtil.FindChildComponent<UISprite>(gFight, "Our/Attribute");
        MyFightForce = GameObjectUtil.FindChildComponent<UIEffectLabel>(gFight, "Our/FightLabel/Label");
        MyBigIcon = GameObjectUtil.FindChildComponent<UITexture>(gFight, "Our/CardBigIcon");
        MyKezhi = GameObjectUtil.FindChildGO(gFight, "Our/kezhi");

        Enemy = GameObjectUtil.FindChildGO(gFight, "Enemy");
        EnemyAttribute = GameObjectUtil.FindChildComponent<UISprite>(gFight, "Enemy/Attribute");
        EnemyFightForce = GameObjectUtil.FindChildComponent<UIEffectLabel>(gFight, "Enemy/FightLabel/Label");
        EnemyBigIcon = GameObjectUtil.FindChildComponent<UITexture>(gFight, "Enemy/CardBigIcon");
        EnemyKezhi = GameObjectUtil.FindChildGO(gFight, "Enemy/kezhi");

        FailNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Our/Fail/Num");

        WinOrLost = GameObjectUtil.FindChildGO(transform, "WinOrLost");
        ContainerVictory = GameObjectUtil.FindChild(WinOrLost, "ContainerVictory");
        WinAnimation = ContainerVictory.GetComponentsInChildren<UITweener>();

        ContainerFail = GameObjectUtil.FindChild(WinOrLost, "ContainerFail");
        FailAnimation = ContainerFail.GetComponentsInChildren<UITweener>();

        MoneyIcon = GameObjectUtil.FindChildComponent<UISprite>(ContainerVictory, "CoinIcon");
        MoneyNum = GameObjectUtil.FindChildComponent<UILabel>(ContainerVictory, "CoinIcon/Label");
    }

    /// <summary>
    /// Like the other click handlers, these are copied in AddDelegate and must be set before it
    /// runs.
    /// </summary>
    public UIEventListener.VoidDelegate OnSkip;
    public UIEventListener.VoidDelegate OnQuit;

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "skipBtn")).onClick = OnSkip;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "WinOrLost/SpriteBtn")).onClick = OnQuit;
    }

    public override void InitData(PanelData panelData)
    {
        // Reads its data from the data manager rather than from panelData.
        data = PureSingleton<UIEscortDataMgr>.instance.gadget;
        enemyData = PureSingleton<UIEscortDataMgr>.instance.CurrentEnemy;
    }

    protected override void OnShowPanel()
    {
        InitPanel();

        // Delays the first round by 1000 ms; later rounds chain themselves from StartAnimation.
        TimerBaseManager<TimerManager>.instance.DoOnce(1000, new Handler(StartAnimation));

        //对方的资料
        EnemyIcon.mainTexture = AssetMgr.LoadIcon(enemyData.playerInfo.icon);
        EnemyName.text = enemyData.playerInfo.name;

        // Fills enemy slots by index. The grid must have at least as many PART_Card children as
        // the enemy has cards.
        int enemyCardCount = enemyData.cardList.Count;
        for (int i = 0; i < enemyCardCount; i++)
        {
            EnemyCardList[i].UpdateItem(enemyData.cardList[i]);
        }

        //我方派出的卡牌
        int myCardCount = PureSingleton<UIEscortDataMgr>.instance.LootCardList.Count;
        // Shows the cards the player sent, in LootCardList order, using the same
        // one-slot-per-index rule.
        for (int i = 0; i < myCardCount; i++)
        {
            MyCardList[i].UpdateItem(PureSingleton<UIEscortDataMgr>.instance.LootCardList[i]);
        }
        //动画效果
        FightEff.SetActive(false);
    }

    private void InitPanel()
    {
        WinNum.text = 0.ToString();   //胜利次数
        FailNum.text = 0.ToString();   //失败次数

        // Resets the round counter so that the SetPKCard(false) call below shows detail 0.
        CurrentIndex = 0;

        //隐藏动画效果
        FightAnimation.ForEach((a) => { a.ResetToBeginning(); a.enabled = false; });
        WinAnimation.ForEach(a => { a.ResetToBeginning(); a.enabled = false; });
        FailAnimation.ForEach(a => { a.ResetToBeginning(); a.enabled = false; });

        MyCardList.ForEach(a =>
        {
            // Restores the colour of slots greyed in an earlier showing.
            ColorUtil.Colour(a.go);
        });
        EnemyCardList.ForEach(a =>
        {
            ColorUtil.Colour(a.go);
        });

        WinOrLost.SetActive(false);
        // Shows the first pair without playing the fight tweens. This reads detailVos[0], so the
        // result must contain at least one detail.
        SetPKCard(false);
    }

    /// <summary>
    /// 用于动画轮循播放，因为每一局之前有间隔
    /// </summary>
    int CurrentIndex;
    /// <summary>
    /// With 5 details, rounds start at 1.0, 4.8, 8.6, 12.4 and 16.2 s, and the sixth call at 20.0 s
    /// reaches OnFinished.
    /// </summary>
    private void StartAnimation()
    {
        //首先播放战斗动画
        if (CurrentIndex >= data.detailVos.Count)
        {
            OnFinished();
            return;
        }

        // SetPKCard reads CurrentIndex before the increment. The timed callbacks run after it, so
        // they refer to this round as CurrentIndex - 1.
        SetPKCard();
        CurrentIndex++;

        // 2.3秒是陷入和抽搐结束的时候，播放火的动作
        TimerBaseManager<TimerManager>.instance.DoOnce(2300, new Handler(SetFightLight));

        TimerBaseManager<TimerManager>.instance.DoOnce(2800, new Handler(SetWinNum));
        //3.8秒下一场
        TimerBaseManager<TimerManager>.instance.DoOnce(3800, new Handler(StartAnimation));
    }

    /// <summary>
    /// 设置比较的卡
    /// </summary>
    private void SetPKCard(bool isStartPK = true)
    {
        // CurrentIndex must be below detailVos.Count.
        UIEscortNetVo.GadDetailVo currentDetail = data.detailVos[CurrentIndex];
        //对方卡
        CardVo enemyCard = PureSingleton<UIEscortDataMgr>.instance.CurrentEnemy.cardList.Find(a => a.cardId == currentDetail.defenseCardId);
        //我方卡
        CardVo myCard = PureSingleton<UICardDataMgr>.instance.GetCard(currentDetail.myCardId);

        // Both sides are switched back on first because SetWinNum hid the losing side in the
        // previous round.
        Enemy.SetActive(true);
        Our.SetActive(true);

        // When either card is missing, an error is logged and the previous round's visuals stay on
        // screen without playing the fight tweens.
        if (enemyCard == null || myCard == null)
        {
            OutLog.LogError("MyCar or OtherCar is null");
            return;
        }
        //属性 MyAttribute，MyFightForce，MyBigIcon，MyKezhi
        MyAttribute.spriteName = CardUtil.GetElementIcon(myCard.cfg.element);
        MyBigIcon.mainTexture = AssetMgr.LoadIcon(myCard.cfg.halfBody);
        // When the restraint type is not None, the displayed force is increased by 20% and
        // truncated: 1000 shows 1200 and 999 shows 1198. This affects only the display; the
        // outcome comes from isWin.
        bool isKezhi1 = HActorElementUtil.GetRestrainType(myCard.cfg.element, enemyCard.cfg.element) != EElementRestrainType.None;
        MyFightForce.value = isKezhi1 ? (int)(myCard.fighting * 1.2f) : myCard.fighting;
        MyKezhi.SetActive(isKezhi1);

        EnemyAttribute.spriteName = CardUtil.GetElementIcon(enemyCard.cfg.element);
        EnemyBigIcon.mainTexture = AssetMgr.LoadIcon(enemyCard.cfg.halfBody);
        // Computed separately for the enemy, with the elements in the opposite order.
        bool isKezhi2 = HActorElementUtil.GetRestrainType(enemyCard.cfg.element, myCard.cfg.element) != EElementRestrainType.None;
        EnemyFightForce.value = isKezhi2 ? (int)(enemyCard.fighting * 1.2f) : enemyCard.fighting;
        EnemyKezhi.SetActive(isKezhi2);

        if (isStartPK)
        {
            FightAnimation.ForEach((a) => { a.ResetToBeginning(); a.PlayForward(); });
        }

    }

    private void SetWinNum()
    {
        // Guards the CurrentIndex - 1 lookup below.
        if ((CurrentIndex - 1) >= data.detailVos.Count)
        {
            OutLog.LogError("out of range in SetWinNum. UIEscortFightPanel.cs - line 147");
            return;
        }
        UIEscortNetVo.GadDetailVo detail = data.detailVos[CurrentIndex - 1];
        int winNum = 0;
        // Recounts the wins over all rounds played so far. For isWin values [true, false, true] at
        // CurrentIndex 3, it shows 2 wins and 1 loss.
        for (int i = 0; i < CurrentIndex; i++)
        {
            if (data.detailVos[i].isWin)
            {
                winNum++;
            }
        }
        WinNum.text = winNum.ToString();   //胜利次数
        FailNum.text = (CurrentIndex - winNum).ToString();   //失败次数

        // A win hides the enemy card and greys enemy slot CurrentIndex - 1. A loss does the same
        // to the player's side. This assumes slot i took part in round i.
        if (detail.isWin)
        {
            Enemy.SetActive(false);
            ColorUtil.Gray(EnemyCardList[CurrentIndex - 1].go, true);
        }
        else
        {
            Our.SetActive(false);
            ColorUtil.Gray(MyCardList[CurrentIndex - 1].go, true);
        }
    }

    private void SetFightLight()
    {
        // Turning the effect off and then on restarts it even if it was still active.
        FightEff.SetActive(false);
        FightEff.SetActive(true);
    }

    public void OnFinished()
    {
        // Asks the timer manager to drop the StartAnimation handler, so no further round is
        // started once the result is shown.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(StartAnimation));
        WinOrLost.SetActive(true);
        int winNum = data.detailVos.FindAll((a) => { return a.isWin; }).Count;
        // Victory needs at least 3 winning rounds, whatever the number of rounds. 3 wins out of 5
        // is a victory; 2 wins is a defeat.
        if (winNum >= 3)
        {
            ContainerFail.SetActive(false);
            ContainerVictory.SetActive(true);
            MoneyIcon.spriteName = UIShopUtil.GetIconName((MoneyType)enemyData.Cfg.itemId);
            // The amount shown is the config reward multiplied by WorldRule.convoy_gadget_get and
            // truncated. If itemNum were 1000 and the factor 0.1, it would show "+100".
            MoneyNum.text = "+" + (int)(enemyData.Cfg.itemNum * WorldRule.convoy_gadget_get);

            WinAnimation.ForEach(a => { a.ResetToBeginning(); a.PlayForward(); });
        }
        else
        {
            ContainerFail.SetActive(true);
            ContainerVictory.SetActive(false);
            FailAnimation.ForEach(a => { a.ResetToBeginning(); a.PlayForward(); });
        }
    }
}
