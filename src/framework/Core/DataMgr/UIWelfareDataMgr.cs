/*
 * Caches welfare state from server replies as a singleton: charge progress, the exchange list with
 * its refresh count, and fund purchase and claim data. Each Set method overwrites the cache, then
 * posts a view message and usually a red-point message, so listeners read the values that were
 * just stored. FundHavePoint and ExchangeHavePoint combine the cache with config tables, player
 * level and bag counts to decide red points. GetConfig and GetWelfareIsOpen map a UIWelfareType to
 * its activity config and test visibility and its time window. Dispose resets everything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UIWelfareDataMgr : PureSingleton<UIWelfareDataMgr>, IDispose {
    public int currCharegeId;
    public int currCumulativeId;
    public int currChargeValue;
    public int finishChargeNum;
    public bool isGetDayChargeReward;

    private int trash;
    /// <summary>
    /// Every branch of the getter returns the value of trash, so 0 comes back only when trash is 0.
    /// </summary>
    public int Trash {
        get {
            if (trash == 0) {
                return 0;
            } else if (trash != 0) {
                return trash;
            }
            return 0;
        }
    }

    /// <summary>
    /// SetExchangeData stores the caller's list object itself, not a copy. Dispose later clears
    /// that same object.
    /// </summary>
    public List<UIWelfareNetVo.ExchangeVo> exchanges = new List<UIWelfareNetVo.ExchangeVo>();
    public int refeshNum;
    public List<int> hasGetList = new List<int>();

    public bool isBuyFund;
    public int tatolBuyNum;
    public List<int> hasGetPersonList = new List<int>();

    public UIWelfareDataMgr() {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetChargeData(UIWelfareNetVo.ChargeGetInfoSVo vo) {
        currCharegeId = vo.currCharegeId;
        currCumulativeId = vo.currCumulativeId;
        currChargeValue = vo.currChargeValue;
        finishChargeNum = vo.finishChargeNum;
        isGetDayChargeReward = vo.isGetDayChargeReward;
        MessageCenter.PostMessage(EMessage.Welfare_GetChargeInfo);
        MessageCenter.PostMessage(EMessage.RedPoint_Topup_Check);
    }

    public void SetExchangeData(List<UIWelfareNetVo.ExchangeVo> exchanges, int refeshNum) {
        // This is a reference assignment, so later edits to the passed list show through here.
        this.exchanges = exchanges;
        this.refeshNum = refeshNum;
        MessageCenter.PostMessage(EMessage.Welfare_RefreshExchanInfo);
        MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);
    }

    /// <summary>
    /// Updates one cached entry in place. An unknown id logs an error and posts nothing. Unlike the
    /// list overload, this posts only Welfare_OnExchange with the id and the new count, with no
    /// red-point message.
    /// </summary>
    internal void SetExchangeData(int id, int changenum) {
        UIWelfareNetVo.ExchangeVo vo = exchanges.Find(a => a.exchangeId == id);
        if (vo == null) {
            OutLog.LogError("Exchange id is not exist");
            return;
        }
        vo.exchangeNum = changenum;
        MessageCenter.PostMessage(EMessage.Welfare_OnExchange, id, changenum);
    }

    internal void SetFundData(UIWelfareNetVo.FundInfoSVo fundInfo) {
        hasGetList = fundInfo.hasGetList;
        isBuyFund = fundInfo.isBuyFund;
        tatolBuyNum = fundInfo.tatolBuyNum;
        hasGetPersonList = fundInfo.hasGetPersonList;

        MessageCenter.PostMessage(EMessage.Welfare_GetFundInfo);
        MessageCenter.PostMessage(EMessage.RedPoint_Fund_Check);
    }

    /// <summary>
    /// Returns false until the fund is bought. After that it returns true as soon as any
    /// PersonFundCfg entry missing from hasGetList has needLv at or below the player's level.
    /// Example: at level 30, with needLv 10 already claimed and needLv 20 unclaimed, it returns
    /// true on the second entry.
    /// </summary>
    internal bool FundHavePoint() {
        if (!isBuyFund) {
            return false;
        }
        var fundlist = BaseCfgHelper<PersonFundCfgHelper, PersonFundCfg>.instance.GetAllCfg();
        for (int i = 0; i < fundlist.Count; i++) {
            var item = fundlist[i];
            if (PureSingleton<UIWelfareDataMgr>.instance.hasGetList.Contains(item.id)) {
                continue;
            }
            if (PlayerData.playerVo.level >= item.needLv) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true if any exchange entry has a config, is below maxExchangeNum and has enough
    /// source items in the bag. Example: an entry at 5 of 5 is skipped; an entry at 2 of 5 that
    /// needs 10 items while the bag holds 12 returns true.
    /// </summary>
    internal bool ExchangeHavePoint() {
        for (int i = 0; i < exchanges.Count; i++) {
            UIWelfareNetVo.ExchangeVo item = exchanges[i];
            ExchangeCfg cfg = BaseCfgHelper<ExchangeCfgHelper, ExchangeCfg>.instance.GetCfg(item.exchangeId);
            if (cfg == null) {
                continue;
            }
            if (item.exchangeNum >= cfg.maxExchangeNum) {
                continue;
            }
            if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.sourceItemId) >= cfg.sourceItemNum) {
                return true;
            }
        }

        return false;
    }

    public OperActivityCfg GetConfig(UIWelfareType type) {
        // The activity config id is the enum value plus 8, so enum value 1 looks up id 9.
        return BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetCfg((int)type + 8);
    }

    /// <summary>
    /// A config must exist for the type, because cfg is dereferenced without a check. If either
    /// time string is empty, Isvisible alone decides. Otherwise the activity must be visible and
    /// the server time must fall strictly between Open and End.
    /// </summary>
    public bool GetWelfareIsOpen(UIWelfareType type) {
        OperActivityCfg cfg = GetConfig(type);
        if (string.IsNullOrEmpty(cfg.openTime) || string.IsNullOrEmpty(cfg.endTime)) {
            return cfg.Isvisible;
        }
        if (cfg.Isvisible == false) {
            return false;
        }
        if (TimerUtils.GetServerTime() > cfg.Open && TimerUtils.GetServerTime() < cfg.End) {
            return true;
        }
        return false;
    }

    public void Dispose() {
        currCharegeId = 0;
        currCumulativeId = 0;
        currChargeValue = 0;
        finishChargeNum = 0;
        isGetDayChargeReward = false;

        // Clear empties the list objects that were stored from server replies, not fresh copies.
        exchanges.Clear();
        refeshNum = 0;

        hasGetList.Clear();

        isBuyFund = false;
        tatolBuyNum = 0;

        hasGetPersonList.Clear();
    }
}
