/*
 * Holds the client's escort state: the server's convoy info, the latest loot result, the convoy
 * picked to loot, the option chosen to escort, the event record and three lists of card ids.
 * UIEscortReception hands each successful reply to one of the On methods, which update this state
 * and post MessageCenter messages that the escort panels observe. Loot cards are edited in
 * LootTempCardIdList and copied to LootCardIdList only by SaveLootCard; LootCardIdList is the list
 * sent when looting. The instance registers itself with DisposeDataMgr on construction.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UIFramework;

public class UIEscortDataMgr : PureSingleton<UIEscortDataMgr>, IDispose
{
    internal UIEscortNetVo.ConvoyInfoSVo escortInfo;
    internal UIEscortNetVo.GadGetSVo gadget;

    internal UIEscortNetVo.GameConvoySVo CurrentEnemy;


    internal EscortCfg CurrentChoose;
    internal UIEscortNetVo.ConvoyRecordSVo convoyRecord;

    internal List<long> tempcarIdList = new List<long>();
    /// <summary>
    /// Each read maps the ids to cards again and builds a new list.
    /// </summary>
    internal List<CardVo> TempCardList { get { return tempcarIdList.Select((a) => { return UICardDataMgr.instance.GetCard(a); }).ToList(); } }


    internal List<long> LootTempCardIdList = new List<long>();
    internal List<CardVo> LootTempCardList { get { return LootTempCardIdList.Select((a) => { return UICardDataMgr.instance.GetCard(a); }).ToList(); } }


    internal List<long> LootCardIdList = new List<long>();
    internal List<CardVo> LootCardList { get { return LootCardIdList.Select((a) => { return UICardDataMgr.instance.GetCard(a); }).ToList(); } }

    public UIEscortDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }



    public void SetEscortData(UIEscortNetVo.ConvoyInfoSVo data)
    {
        escortInfo = data;
        if (GameInitRequest.isInitRequest)
        {
            // During init, every own convoy gets a reward claim at its finish time: a finishTime
            // of 1000 with a server time of 940 schedules one after 60, and non-positive times
            // claim at once.
            for (int i = 0; i < data.myConvoyList.Count; i++)
            {
                // convoy is declared inside the loop, so each timer callback captures its own
                // convoy.
                UIEscortNetVo.GameConvoySVo convoy = data.myConvoyList[i];
                int time = (int)(convoy.finishTime - TimerManager.serviceTime);
                if (time <= 0)
                {
                    UIEscortRequest.GetReward(data.myConvoyList[i].convoyId);
                    continue;
                }
                TimerManager.instance.DoOnce(time, () =>
                {
                    UIEscortRequest.GetReward(convoy.convoyId);
                });
            }
        }
        else
        {
            // Outside init, the new info is announced instead of scheduling timers.
            MessageCenter.PostMessage(EMessage.EscortInfo_Get);
        }
    }


    internal void OnRefresh(List<UIEscortNetVo.RefreshConvoyVo> list)
    {
        escortInfo.canGatList = list;
        MessageCenter.PostMessage(EMessage.Escort_Refresh);
    }

    internal void OnBuyConvoy(int current)
    {
        if (escortInfo == null)
        {
            OutLog.LogError("-------Escort current info is null-------");
            return;
        }
        // The purchase counter rises by one, while the remaining escort count is taken from the
        // server.
        escortInfo.buyConvoyNum++;
        escortInfo.convoyNum = current;
        MessageCenter.PostMessage(EMessage.Escort_BuyEscortCount);
    }

    internal void OnLoot(UIEscortNetVo.GadGetSVo gadget)
    {
        this.gadget = gadget;
        UIManager.Instance.BackNavigation();
        // Three or more won details remove the looted convoy from the refresh list and redraw the
        // cars.
        if (gadget.detailVos.FindAll((a) => { return a.isWin; }).Count >= 3)
        {
            escortInfo.canGatList.RemoveAll((a) => { return a.convoyId == gadget.gadgetId; });
            MessageCenter.PostMessage(EMessage.Escort_Refresh);
        }
        escortInfo.gadgetNum = gadget.myGadgetNum;
        MessageCenter.PostMessage(EMessage.Escort_BuyLootCount);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.EscortFight);
    }

    internal void OnGetReward(string escortID)
    {
        if (escortInfo == null)
        {
            OutLog.LogError("-------Escort current info is null-------");
            return;
        }
        escortInfo.myConvoyList.RemoveAll((a) => { return a.convoyId == escortID; });
        MessageCenter.PostMessage(EMessage.Escort_GetReward);
    }

    internal void OnBuyLoot(int current)
    {
        if (escortInfo == null)
        {
            OutLog.LogError("-------Escort current info is null-------");
            return;
        }
        escortInfo.gadgetNum = current;
        MessageCenter.PostMessage(EMessage.Escort_BuyLootCount);
    }

    internal void OnConvoy(UIEscortNetVo.ConvoySVo convoy)
    {
        if (escortInfo == null)
        {
            OutLog.LogError("-------Escort current info is null-------");
            return;
        }

        // A convoy id already in myConvoyList is rejected, and nothing changes.
        UIEscortNetVo.GameConvoySVo data = escortInfo.myConvoyList.Find((a) => { return a.convoyId == convoy.convoyInfo.convoyId; });
        if (data != null)
        {
            OutLog.LogError("-------Escort current data is exist-------");
            return;
        }
        for (int i = convoy.cardIds.Count, j = 0; j < i; j++)
        {
            // Every card of the escort team is flagged isConvoy.
            PureSingleton<UICardDataMgr>.instance.GetCard(convoy.cardIds[j]).isConvoy = true;
        }
        escortInfo.myConvoyList.Add(convoy.convoyInfo);
        escortInfo.convoyNum = convoy.convoyNum;

        escortInfo.canGatList.Add((UIEscortNetVo.RefreshConvoyVo)convoy.convoyInfo);
        // The reward claim is scheduled for the convoy's finish time, as SetEscortData does at
        // init.
        TimerBaseManager<TimerManager>.instance.DoOnce((int)(convoy.convoyInfo.finishTime - TimerManager.serviceTime), () =>
        {
            UIEscortRequest.GetReward(convoy.convoyInfo.convoyId);
        });
        // Two navigation steps back are taken before the cars are redrawn.
        UIManager.Instance.BackNavigation();
        UIManager.Instance.BackNavigation();
        MessageCenter.PostMessage(EMessage.Escort_Refresh);
    }



    internal void AddBattleCard(long cardId)
    {
        // At most five cards are kept, and ids with no known card are ignored.
        if (tempcarIdList == null || tempcarIdList.Count >= 5)
        {
            return;
        }
        CardVo card = UICardDataMgr.instance.GetCard(cardId);
        if (card == null)
            return;
        tempcarIdList.Add(cardId);
    }


    internal void RemoveBattleCard(long cardId)
    {
        // RemoveAll drops every copy of the id.
        tempcarIdList.RemoveAll((a) => { return a == cardId; });
    }

    internal bool ContainsBattleList(long cardId)
    {
        return tempcarIdList.Contains(cardId);
    }



    internal void AddLootCard(long cardId)
    {
        if (LootTempCardIdList == null || LootTempCardIdList.Count >= 5)
        {
            return;
        }
        CardVo card = UICardDataMgr.instance.GetCard(cardId);
        if (card == null)
            return;
        LootTempCardIdList.Add(cardId);
    }


    internal void RemoveLootCard(long cardId)
    {
        LootTempCardIdList.RemoveAll((a) => { return a == cardId; });
    }

    internal bool ContainsLootList(long cardId)
    {
        return LootTempCardIdList.Contains(cardId);
    }

    internal void SaveLootCard()
    {
        // Replaces the saved loot team with the temporary one and posts Escort_LootCardChange,
        // which the loot panel observes with SetFightCard.
        LootCardIdList.Clear();
        LootCardIdList.AddRange(LootTempCardIdList);
        MessageCenter.PostMessage(EMessage.Escort_LootCardChange);
    }


    internal void OnChooseOtherCar(UIEscortNetVo.GameConvoySVo gameConvoySVo)
    {
        CurrentEnemy = gameConvoySVo;
        // The convoy is both stored here and passed to the loot panel as its PanelData.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.EscortLoot, new PanelData(gameConvoySVo));
    }

    internal void OnEvent(UIEscortNetVo.ConvoyRecordSVo convoyRecord)
    {
        this.convoyRecord = convoyRecord;
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.EscortEvent);
    }

    #region IDispose implementation

    /// <summary>
    /// Drops the stored replies and empties all three card id lists; CurrentChoose and convoyRecord
    /// are not reset here.
    /// </summary>
    public void Dispose()
    {
        escortInfo = null;
        gadget = null;
        CurrentEnemy = null;

        tempcarIdList.Clear();
        LootTempCardIdList.Clear();
        LootCardIdList.Clear();
    }
    #endregion
}
