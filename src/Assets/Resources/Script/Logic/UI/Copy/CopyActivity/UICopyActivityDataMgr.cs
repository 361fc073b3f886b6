/*
 * Keeps the activity dungeon info sent by the server and the list of card ids picked for battle.
 * SetInfo stores the info and then opens the CopyActivity panel. OnBuyFuben and OnPass each
 * overwrite one entry in the per-type count arrays and post CopyActivity_BuyCount so the open
 * views refresh. The dungeon types are 1-based and used as type - 1 indexes into those arrays, so
 * info must be set before either update arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UICopyActivityDataMgr : PureSingleton<UICopyActivityDataMgr>
{
    internal List<long> CardIdList = new List<long>();
    internal List<CardVo> CardList
    {
        get
        {
            // Builds a new list on every read, with one GetCard lookup per stored id, in the order
            // the ids were added.
            return CardIdList.Select(a => PureSingleton<UICardDataMgr>.instance.GetCard(a)).ToList();
        }
    }

    public CopyActivityNetVo.ActivityFubenInfoSVo info { get; private set; }


    public void SetInfo(CopyActivityNetVo.ActivityFubenInfoSVo data)
    {
        info = data;
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.CopyActivity);
    }

    internal void OnBuyFuben(CopyActivityNetVo.BuyActivityFubenSVo buyFuben)
    {
        // Type 1 maps to index 0; for example, a reply for type 2 overwrites index 1 in both
        // arrays.
        info.buyedFubenCounts[buyFuben.biyFubenType - 1] = buyFuben.buyedFubenCounts;
        info.currRestCounts[buyFuben.biyFubenType - 1] = buyFuben.currRestCounts;
        MessageCenter.PostMessage(EMessage.CopyActivity_BuyCount);
    }

    internal void AddBattleCard(long cardId)
    {
        // The team is capped at five ids. The same id is not checked for here and can be added
        // twice; RemoveBattleCard then drops every copy.
        if (CardIdList == null || CardIdList.Count >= 5) return;

        CardVo vo = PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
        if (vo == null) return;

        CardIdList.Add(cardId);
    }

    internal void RemoveBattleCard(long cardId)
    {
        if (CardIdList == null) return;
        CardIdList.RemoveAll(a => a == cardId);
    }

    internal bool ContainsBattleList(long cardId)
    {
        if (CardIdList == null) return false;
        return CardIdList.Contains(cardId);
    }

    internal void OnPass(CopyActivityNetVo.PushPassFubenSVo passFuben)
    {
        info.currRestCounts[passFuben.biyType - 1] = passFuben.currRestCounts;
        MessageCenter.PostMessage(EMessage.CopyActivity_BuyCount);
    }
}
