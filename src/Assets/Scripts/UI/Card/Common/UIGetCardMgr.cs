/*
 * Routes newly gained cards to display. Treasure cards wait until ShowTreasureCard asks for them,
 * battle cards wait until OnBackCityShowCard, and the rest show at once. While the GetCard panel
 * is open, further cards queue in cardQueue, and CheckQueue shows the next one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGetCardMgr : PureSingleton<UIGetCardMgr>
{

    /// <summary>
    /// 宝箱卡队列
    /// </summary>
    public List<CardVo> TreasureCards = new List<CardVo>();

    /// <summary>
    /// 战斗中抽卡队列
    /// </summary>
    public List<CardVo> InBattleGetCards = new List<CardVo>();

    /// <summary>
    /// 正常队列
    /// </summary>
    internal Queue<CardVo> cardQueue = new Queue<CardVo>();

    /// <summary>
    /// 返回主城后的展示卡牌
    /// </summary>
    public void OnBackCityShowCard()
    {
        for (int i = 0; i < InBattleGetCards.Count; i++)
        {
            ShowCard(InBattleGetCards[i]);
        }
        InBattleGetCards.Clear();
    }

    /// <summary>
    /// 展示卡牌
    /// </summary>
    /// <param name="cardVo"></param>
    public void ShowCard(CardVo cardVo)
    {
        var logic = UILogicManager.Instance.GetLogic(UIFramework.EPanelID.GetCard) as UIGetCardLogic;
        // The GetCard panel opens only when it is not already shown; otherwise the card waits its
        // turn.
        if (logic == null || logic.IsShow == false)
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GetCard, new UIFramework.PanelData(cardVo));
        else
            cardQueue.Enqueue(cardVo);
    }

    /// <summary>
    /// 保存卡牌
    /// </summary>
    /// <param name="cardVo"></param>
    public void SaveCard(CardVo cardVo)
    {
        // Treasure origin is checked before the battle scene, so a treasure card gained in battle
        // still goes to TreasureCards.
        if (cardVo.wayType == GameType.GetWayType.TREASURE)
        {
            TreasureCards.Add(cardVo);
        }
        else if (PureSingleton<battle.HBattleDataMgr>.instance.IsBattleScene)
        {
            InBattleGetCards.Add(cardVo);
        }
        else
        {
            ShowCard(cardVo);            
        }
    }

    /// <summary>
    /// 检查卡牌队列
    /// </summary>
    public void CheckQueue()
    {
		// Shows at most one queued card per call.
		if (cardQueue.Count > 0)
		{
			ShowCard(cardQueue.Dequeue());
        }
    }

    public void ShowTreasureCard(int cardID)
    {
        // Takes the first stored card with that baseId. If there is none, it logs an error and
        // shows nothing.
        var card = TreasureCards.Find(a => a.baseId == cardID);
        if(card == null)
        {
            OutLog.LogError("TreasureCard is null");
            return;
        }
        TreasureCards.Remove(card);
        ShowCard(card);
    }

}
