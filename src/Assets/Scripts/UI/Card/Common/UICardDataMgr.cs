/*
 * Holds the player's cards in memory for the card screens. cardAllList is kept sorted by level,
 * then by fighting, both descending; adds and changes insert at the sorted spot instead of
 * re-sorting. cardLibliryList is the list last chosen by GetByCareerList and drives previous and
 * next browsing. Changes post MessageCenter events so lists and red points refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UICardDataMgr : PureSingleton<UICardDataMgr> ,IDispose
{

	/// <summary>
	/// Null until SetCardData runs, so SetCardData must be called before the other members.
	/// </summary>
	public List<CardVo> cardAllList{get; private set;}
	public List<CardVo> cardLibliryList {get; private set;}

	public UICardDataMgr ()
	{
		DisposeDataMgr.instance.Add(this);
    }

    public void SetCardData(List<CardVo> cardList)
    {
        // Sorts the given list in place: level 10 comes before level 8, and among level 8 cards
        // fighting 500 comes before 200.
        cardList.Sort((a, b) => {
			if (a.level != b.level)
				return b.level - a.level;
			return b.fighting - a.fighting;
		});
        cardAllList = cardList;
        cardLibliryList = new List<CardVo>();
		//重设卡片红点
		MessageCenter.PostMessage (EMessage.RedPoint_CardPiece_Check);
		MessageCenter.PostMessage (EMessage.RedPoint_Card_Check);
	}

	/// <summary>
	/// 单独新加卡片
	/// </summary>
	/// <param name="cardVo"></param>
	public void AddCard (CardVo cardVo) {
		// Decomposed cards skip the list and its events, but they are still passed to
		// UIGetCardMgr.SaveCard.
		if(cardVo.isDecompose == false){
			// Finds the last card ranked strictly above the new one and inserts after it; if there
			// is none, -1 + 1 puts it first. For example, with 10, 8/500, 8/200, 5 and a new
			// 8/300, the last index is 1, so the card goes in at 2.
			cardAllList.Insert(cardAllList.FindLastIndex(a => {
				if (a.level != cardVo.level)
					return a.level > cardVo.level;
				return a.fighting > cardVo.fighting;
			}) + 1, cardVo);
			//刷新UI
			MessageCenter.PostMessage(EMessage.Card_List_Refresh);
			//重设卡片碎片红点
			MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
            MessageCenter.PostMessage(EMessage.RedPoint_Card_CheckOne, cardVo);
		}

        UIGetCardMgr.instance.SaveCard(cardVo);
    }

    /// <summary>
    /// 删除卡片
    /// </summary>
    /// <param name="cardId"></param>
    public void RemoveCard(long cardId)
    {
        cardAllList.Remove(cardAllList.Find(cardVo => cardVo.cardId == cardId));
        //刷新UI
		MessageCenter.PostMessage(EMessage.Card_List_Refresh);
        MessageCenter.PostMessage(EMessage.RedPoint_Card_Remove, cardId);
    }

	public List<CardVo> GetByCareerList (EUICareerType careerType ,EUICardType cardType = EUICardType.Card)
	{
		if (careerType == EUICareerType.All)
		{
			// With All, cardAllList itself is returned and the library list shares that same
			// instance, so later changes to one show in the other.
			cardLibliryList = cardAllList;
			return cardAllList;
		}
		// Debris with a specific career gives a new empty list and leaves cardLibliryList as it
		// was.
		if (cardType == EUICardType.Debris)
			return new List<CardVo> ();
		
		List<CardVo> list = cardAllList.FindAll (cardVo => cardVo.career == (ECareerType)careerType);
		cardLibliryList = list;
		return list;
	}

    public int GetCardLibliryIndex(CardVo vo)
    {
        return cardLibliryList.FindIndex(cardVo => cardVo.cardId == vo.cardId);
    }
    
    public CardVo GetCardLibliryNextIndex(CardVo vo)
    {
        int index = GetCardLibliryIndex(vo);
        // At the end of the list, or when the list is empty, the same card is returned. In a
        // non-empty list, a card that is not found gives -1 and so returns the first entry.
        if (index >= cardLibliryList.Count - 1)
            return vo;
		return cardLibliryList [index + 1];
    }

    public CardVo GetCardLibliryLastIndex(CardVo vo)
    {
        int index = GetCardLibliryIndex(vo);
        if(index <= 0)
            return vo;
		return cardLibliryList [index - 1];
    }

    public void ChangeCard(CardVo vo , bool wantSend = true)
    {
        // Removes every card with that id, then reinserts vo. It goes first if both its level and
        // fighting reach the head's; otherwise it goes after the last card ranked above it or tied
        // with it.
        cardAllList.RemoveAll(a => a.cardId == vo.cardId);
        if(cardAllList.Count == 0)
            cardAllList.Add(vo);
        else if (cardAllList[0].level <= vo.level && cardAllList[0].fighting <= vo.fighting)
            cardAllList.Insert(0, vo);
        else
        {
            int index = cardAllList.FindLastIndex(
                a => a.level > vo.level || (a.level == vo.level && a.fighting >= vo.fighting));
            cardAllList.Insert(index + 1, vo);
        }

        // The library list is updated the same way only if it holds this card, so its order stays
        // in step with cardAllList.
        CardVo tempVo = cardLibliryList.Find(a => a.cardId == vo.cardId);
        if (tempVo != null)
        {
            cardLibliryList.RemoveAll(a => a.cardId == vo.cardId);
            if (cardLibliryList.Count == 0)
                cardLibliryList.Add(vo);
            else if (cardLibliryList[0].level <= vo.level && cardLibliryList[0].fighting <= vo.fighting)
                cardLibliryList.Insert(0, vo);
            else
            {
                int index = cardLibliryList.FindLastIndex(
                    a => a.level > vo.level || (a.level == vo.level && a.fighting >= vo.fighting));

                cardLibliryList.Insert(index + 1, vo);	
            }
        }
		if (wantSend)
			MessageCenter.PostMessage (EMessage.Card_Change);
    }
    public CardVo GetCard(long id)
    {
        return cardAllList.Find(a => a.cardId == id);
    }

    public CardVo GetCard(string baseID)
    {
		return cardAllList.Find (a => a.cfg.baseId == baseID);
    }

	public CardVo GetCardByCfgID(int id)
	{
		return cardAllList.Find (a=>a.baseId == id);
	}

    public bool HaveThisCard(CardCfg card)
    {
        return cardAllList.Find(a => a.cfg.pcs.Contains(card.pcs[0])) != null;
    }

    internal void OnResetTraining()
    {
        cardAllList.ForEach(a => {
            a.isTrainDead = false;
            a.trainHp = 1;
            a.trainMp = 1;
        });
    }

    internal bool GetCardIsCanEquip(CardVo card, EEquipSlot slot)
    {
        // Pets never qualify, and neither does a card already equipped in that slot. Otherwise the
        // result is true when any unequipped bag item for the slot has an equipId in the card
        // config's occupation list.
        if (card.cfg.career == ECareerType.Pet)
        {
            return false;
        }
        if (card.equipList.Count != 0)
        {
            var temp = card.TheEquipList.Find(a => a.equip.slot == slot);
            if (temp != null)
            {
                return false;
            }
        }
        var bag = PureSingleton<UIEquipDataMgr>.instance.NotEquipList;
        var elist = bag.FindAll(a => a.slot == slot);
        if (elist.Count <= 0)
            return false;
        var tempCfgOp = card.cfg.occupation;
        for (var i = 0; i < elist.Count; i++)
        {
            if (tempCfgOp.Contains(elist[i].equipId))
            {
                return true;
            }
        }
        return false;
    }

    public void Dispose ()
    {
        cardAllList.Clear ();
        cardLibliryList.Clear ();
    }

    internal List<CardVo> GetListByFuben(EUICareerType careerType, FubenCfg fubenCfg)
    {
        // Each limit list filters only when it has entries, so an empty list means no restriction.
        // If no filter applies and the career is All, cardAllList itself is returned.
        List<CardVo> list = cardAllList;
        if (fubenCfg.TypeCfg.careerlimit.Count > 0)
        {
            list = list.FindAll(a => fubenCfg.TypeCfg.careerlimit.Contains(a.cfg.career));
        }
        if (fubenCfg.TypeCfg.attributelimit.Count > 0) {
			list = list.FindAll (a => fubenCfg.TypeCfg.attributelimit.Contains (a.cfg.element));
		}
        if (fubenCfg.TypeCfg.sexlimit.Count > 0)
        {
            list = list.FindAll(a => fubenCfg.TypeCfg.sexlimit.Contains(a.cfg.sex));
        }
        // notTransfer keeps only Common cards and transfer keeps only Evolution cards; any other
        // value keeps both.
        if (fubenCfg.TypeCfg.transfer == TransferType.notTransfer)
        {
            list = list.FindAll(a => a.cfg.type == ECardType.Common);
        }
        else if (fubenCfg.TypeCfg.transfer == TransferType.transfer)
        {
            list = list.FindAll(a => a.cfg.type == ECardType.Evolution);
        }
        if (careerType == EUICareerType.All)
        {
            return list;
        }
        return list.FindAll(cardVo => cardVo.career == (ECareerType)careerType);
    }

    internal void ChangeCard(long cardID, List<CrystalData> crystalVos)
    {
        CardVo vo = GetCard(cardID);
        if (vo != null)
        {
            vo.crystalVos = crystalVos;
            MessageCenter.PostMessage(EMessage.Card_Change);
        }
    }
}
