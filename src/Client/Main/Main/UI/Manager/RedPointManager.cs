/*
 * Computes notification-badge flags from the client's data managers and module-open configuration,
 * keeps each flag in a field, and broadcasts it through MessageCenter. The constructor subscribes
 * the check methods to messages. Each check reads its data and assigns a property. Every setter
 * posts its value, even when it has not changed. Setters of sub-flags then recompute a group flag:
 * function from card, equip, bag and achievement; welfare from seven welfare flags; guild from
 * apply and event. Card badges are also kept per card id in four dictionaries, which the first
 * CheckCard call allocates and fills.
 */
using System;
using System.Collections.Generic;
using Logic;

using UnityEngine;

public class RedPointManager : PureSingleton<RedPointManager>
{
    #region 下标

    /// <summary>
    /// Group flag for card, equip, bag and achievement; CheckFunction rewrites it whenever one of
    /// those four setters runs.
    /// </summary>
    private bool functionPointStatus;
    private bool friendPointStatus;
    private bool eMailPointStatus;
    private bool miningPointStatus;
    private bool chatPointStatus;
    private bool bagPointStatus;
    /// <summary>
    /// Count returned by the bag manager on the last CheckBag; it only feeds BagPointStatus.
    /// </summary>
    private int bagPointNum;

    /// <summary>
    /// Nullable, so it stays null until CheckWelfare first assigns it; after that it always holds
    /// true or false.
    /// </summary>
    private bool? welfarePointStatus;
    private bool firstTopupPointStatus;
    private bool signPointStatus;
    private bool topupPointStatus;
    private bool fundStatus;
    private bool exchangeStatus;
    private bool noviceStatus;
    private bool everyDayStatus;

    private bool achievementStatus;
    private bool equipStatus;

    private bool cardStatus;
    /// <summary>
    /// Per-card badge maps keyed by cardId. A null cardEvolution marks that CheckCard has not yet
    /// built the maps, and all four maps are allocated together in CheckCard.
    /// </summary>
    private Dictionary<long, bool> cardEvolution;
    private Dictionary<long, bool> cardSkill;
    private Dictionary<long, bool> cardEquip;
    /// <summary>
    /// Read only by GetCardPoint and GetCardSuperEvolutionPoint; the CardStatus aggregate in
    /// CheckCard does not include it.
    /// </summary>
    private Dictionary<long, bool> cardSuperEvolution;
    /// <summary>
    /// Set while a delayed evolution recheck is pending, so repeated requests within the delay
    /// schedule only one timer.
    /// </summary>
    private bool isEvolutionChecking;
    private bool cardPieceStatus;

    private bool guildStatus;
    private bool guildApplyStatus;
    private bool guildEventStatus;

    private bool? operatePointStatus;
    private bool sevenSignStatus;
    #endregion

    /// <summary>
    /// Registers every listener for the lifetime of this instance; events drive rechecks without
    /// callers holding a reference to the manager.
    /// </summary>
    public RedPointManager()
    {
        #region 添加监听
        MessageCenter.AddMessage(EMessage.Friend_Accept_Refresh, CheckFriend);
        // The removed friend's id is ignored; the whole accept list is checked again instead.
        MessageCenter.AddMessage<long>(EMessage.Friend_Accept_Remove, l => CheckFriend());

        // A new mail turns the badge on directly, without asking the mail data manager;
        // RedPoint_EMail_Check recomputes it from the unread list.
        MessageCenter.AddMessage(EMessage.EMail_Add_Mail, () => EMailPointStatus = true);
        MessageCenter.AddMessage(EMessage.RedPoint_EMail_Check, CheckEMail);

        MessageCenter.AddMessage(EMessage.Mining_Sweep_Remove, CheckMining);
        MessageCenter.AddMessage(EMessage.RedPoint_Mining_Check, CheckMining);

        MessageCenter.AddMessage(EMessage.RedPoint_Chat_Check, CheckChat);

        MessageCenter.AddMessage(EMessage.RedPoint_Bag_Check, CheckBag);

        MessageCenter.AddMessage(EMessage.RedPoint_FirstTopup_Check, CheckFirstTopup);
        MessageCenter.AddMessage(EMessage.RedPoint_Sign_Check, CheckSign);
        MessageCenter.AddMessage(EMessage.RedPoint_Topup_Check, CheckTopup);
        MessageCenter.AddMessage(EMessage.RedPoint_Fund_Check, CheckFund);
        MessageCenter.AddMessage(EMessage.RedPoint_Exchange_Check, CheckExchange);
        MessageCenter.AddMessage(EMessage.RedPoint_Novice_Check, CheckNovice);
        MessageCenter.AddMessage(EMessage.RedPoint_EveryDay_Check, CheckEveryDay);

        MessageCenter.AddMessage(EMessage.RedPoint_Achievement_Check, CheckAchievement);
        MessageCenter.AddMessage(EMessage.RedPoint_Equip_Check, CheckEquip);

        MessageCenter.AddMessage(EMessage.RedPoint_Card_Check, CheckCard);
        MessageCenter.AddMessage(EMessage.RedPoint_CardPiece_Check, CheckCardPiece);
        // Rechecks one card's four dictionary entries; RefreshCard does not recompute CardStatus,
        // so the group badge waits for the next CheckCard.
        MessageCenter.AddMessage<CardVo>(EMessage.RedPoint_Card_CheckOne, RefreshCard);
        MessageCenter.AddMessage<long>(EMessage.RedPoint_Card_Remove, RemoveCard);
        MessageCenter.AddMessage(EMessage.RedPoint_CardEquip_Check, RecheckCardEquip);
        MessageCenter.AddMessage(EMessage.RedPoint_CardSkill_Check, RecheckCardSkill);
        MessageCenter.AddMessage(EMessage.RedPoint_CardEvolution_Check, RecheckCardEvolution);

        MessageCenter.AddMessage(EMessage.RedPoint_GuildEvent_Check, CheckGuildEvent);
        MessageCenter.AddMessage(EMessage.RedPoint_GuildApply_Check, CheckGuildApply);
        #endregion
    }

    /// <summary>
    /// Runs the friend, mail, mining, welfare and guild checks. Chat, bag, achievement, equip and
    /// card are run by CheckMainTop, and friend is checked by both.
    /// </summary>
    public void CheckAll()
    {
        CheckFriend();

        CheckEMail();

        CheckMining();

        CheckWelfareAll();

        CheckGuildAll();
    }

    /// <summary>
    /// Checks for the main top bar. Bag, achievement, equip and card each end by recomputing
    /// FunctionPointStatus through their setters.
    /// </summary>
    public void CheckMainTop()
    {
        CheckChat();
        CheckBag();

        CheckAchievement();
        CheckEquip();
        CheckCard();

        CheckFriend();
    }

    /// <summary>
    /// Each of the seven setters calls CheckWelfare, so one call here recomputes and posts
    /// RedPoint_Welfare seven times.
    /// </summary>
    public void CheckWelfareAll()
    {
        CheckFirstTopup();
        CheckSign();
        CheckTopup();

        CheckFund();
        CheckExchange();
        CheckNovice();
        CheckEveryDay();
    }

    public void CheckGuildAll()
    {
        CheckGuildApply();
        CheckGuildEvent();
    }

    #region FunctionPoint
    /// <summary>
    /// 功能红点
    /// </summary>
    public bool FunctionPointStatus
    {
        get { return functionPointStatus; }
        set
        {
            functionPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Function, value);
        }
    }

    /// <summary>
    /// 检测功能
    /// </summary>
    private void CheckFunction()
    {
        // Plain OR of the four flags; it is called from their setters, so reading their current
        // fields here is always up to date.
        FunctionPointStatus = CardStatus || EquipStatus || BagPointStatus || AchievementStatus;
    }
    #endregion

    #region FriendPoint
    /// <summary>
    /// 好友红点
    /// </summary>
    public bool FriendPointStatus
    {
        get { return friendPointStatus; }
        set
        {
            friendPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Friend, value);
        }
    }

    /// <summary>
    /// 检测好友
    /// </summary>
    private void CheckFriend()
    {
        // A null accept list counts as no pending requests.
        FriendPointStatus = PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList == null ? false : PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count > 0;
    }
    #endregion

    #region EMailPoint
    /// <summary>
    /// 邮件红点
    /// </summary>
    public bool EMailPointStatus
    {
        get { return eMailPointStatus; }
        set
        {
            eMailPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_EMail, value);
        }
    }

    /// <summary>
    /// 检测邮件
    /// </summary>
    private void CheckEMail()
    {
        EMailPointStatus = PureSingleton<UIEmailDataMgr>.instance.unReadMail == null ? false : PureSingleton<UIEmailDataMgr>.instance.unReadMail.Count > 0;
    }
    #endregion

    #region MiningPoint
    /// <summary>
    /// 探索红点
    /// </summary>
    public bool MiningPointStatus
    {
        get { return miningPointStatus; }
        set
        {
            miningPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Mining, value);
        }
    }

    /// <summary>
    /// 检测探索
    /// </summary>
    private void CheckMining()
    {
        // A sweep whose finishTime is at or before the server time is finished and can be
        // collected. For example, finishTime 1000 with serviceTime 1200 matches, so the badge
        // shows.
        MiningPointStatus = PureSingleton<UIMiningDataMgr>.instance == null || PureSingleton<UIMiningDataMgr>.instance.sweeps == null ? false : PureSingleton<UIMiningDataMgr>.instance.sweeps.Find(a => a.finishTime <= TimerManager.serviceTime) != null;
    }
    #endregion

    #region ChatPoint
    /// <summary>
    /// 聊天红点
    /// </summary>
    public bool ChatPointStatus
    {
        get { return chatPointStatus; }
        set
        {
            chatPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Chat, value);
        }
    }

    /// <summary>
    /// 检测聊天
    /// </summary>
    private void CheckChat()
    {
        // The chat manager decides the state; this only relays it through the setter.
        ChatPointStatus = PureSingleton<UIChatDataMgr>.instance.GetRedPoint();
    }
    #endregion

    #region 背包
    /// <summary>
    /// 背包红点
    /// </summary>
    public bool BagPointStatus
    {
        get { return bagPointStatus; }
        set
        {
            bagPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Bag, value);
            // Bag feeds the function group, so every bag change also re-posts RedPoint_Function.
            CheckFunction();
        }
    }

    /// <summary>
    /// Public, unlike most checks, so other code can refresh the bag badge directly as well as
    /// through RedPoint_Bag_Check.
    /// </summary>
    public void CheckBag()
    {
        try
        {
            bagPointNum = PureSingleton<UIBagDataMgr>.instance.GetBagRedPoint();
            // Both conditions must hold: the Bag_Compose module must be open and the manager must
            // report at least one item. A count of 0 or below clears the badge.
            BagPointStatus = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag_Compose) == OpenFlag.Open && bagPointNum > 0;
        }
        catch (Exception ex)
        {
            // Any failure is logged and the badge is cleared, so a data error hides the badge
            // rather than leaving a stale value.
            OutLog.LogError(ex.Message,ex.StackTrace);

            BagPointStatus = false;
        }

    }
    #endregion

    #region 福利
    /// <summary>
    /// 福利红点
    /// </summary>
    public bool? WelfarePointStatus
    {
        get { return welfarePointStatus; }
        set
        {
            welfarePointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Welfare, value);
        }
    }

    /// <summary>
    /// 检测福利
    /// </summary>
    private void CheckWelfare()
    {
        // While the Welfare module is closed the group badge is false, whatever the seven
        // sub-flags hold.
        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Welfare) != OpenFlag.Open)
        {
            WelfarePointStatus = false;
            return;
        }
        // Both branches assign the same OR of the seven sub-flags; the first call simply turns the
        // null state into a value.
        if (!WelfarePointStatus.HasValue)
        {
            WelfarePointStatus = FirstTopupPointStatus || SignPointStatus || TopupPointStatus || NoviceStatus || ExchangeStatus || FundStatus || EveryDayStatus;
        }
        else
        {
            bool b = FirstTopupPointStatus || SignPointStatus || TopupPointStatus || NoviceStatus || ExchangeStatus || FundStatus || EveryDayStatus;
            WelfarePointStatus = b;
        }
    }

    /// <summary>
    /// 首次充值
    /// </summary>
    public bool FirstTopupPointStatus
    {
        get { return firstTopupPointStatus; }
        set
        {
            firstTopupPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_FirstTopup, value);
            // Each welfare sub-flag setter recomputes the welfare group right after posting its
            // own message.
            CheckWelfare();
        }
    }
    private void CheckFirstTopup()
    {
        // Only a FirstChargeStatus of exactly 1 shows the badge; any other value clears it.
        FirstTopupPointStatus = PureSingleton<UISignDataMgr>.instance.FirstChargeStatus == 1;
    }

    /// <summary>
    /// 宝藏
    /// </summary>
    public bool SignPointStatus
    {
        get { return signPointStatus; }
        set
        {
            signPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Sign, value);
            CheckWelfare();
        }
    }
    private void CheckSign()
    {
        // Server time, not device time, picks the reward window.
        var date = TimerUtils.GetServerTime();
        // There are three daily windows: hours 6 to 11, 12 to 20, and 21 to 23. Each window shows
        // the badge while its own flag is false, and hours 0 to 5 never show it. For example, at
        // 14:30 the hour is 14, so only twoIsRevive is tested.
        SignPointStatus = ((date.Hour >= 6 && date.Hour < 12 && !PureSingleton<UISignDataMgr>.instance.firstIsRevive)
            || (date.Hour >= 12 && date.Hour < 21 && !PureSingleton<UISignDataMgr>.instance.twoIsRevive)
            || (date.Hour >= 21 && !PureSingleton<UISignDataMgr>.instance.threeIsRevive));
    }

    /// <summary>
    /// 每日充值
    /// </summary>
    public bool TopupPointStatus
    {
        get { return topupPointStatus; }
        set
        {
            topupPointStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Topup, value);
            CheckWelfare();
        }
    }
    private void CheckTopup()
    {
        try
        {
            // A charge id of 0 clears the badge without looking up DayChargeCfg.
            if (PureSingleton<UIWelfareDataMgr>.instance.currCharegeId == 0)
            {
                TopupPointStatus = false;
            }
            else
            {
                // The badge shows when today's reward is not yet taken and the charged value has
                // reached the target. For example, a target of 100 with 120 charged gives !(120 <
                // 100), which is true.
                TopupPointStatus = !PureSingleton<UIWelfareDataMgr>.instance.isGetDayChargeReward && !(PureSingleton<UIWelfareDataMgr>.instance.currChargeValue < BaseCfgHelper<DayChargeCfgHelper, DayChargeCfg>.instance.GetCfg(PureSingleton<UIWelfareDataMgr>.instance.currCharegeId).target);

            }
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);

            TopupPointStatus = false;
        }

    }

    /// <summary>
    /// 基金
    /// </summary>
    public bool FundStatus
    {
        get { return fundStatus; }
        set
        {
            fundStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Fund, value);
            CheckWelfare();
        }
    }
    private void CheckFund()
    {
        try
        {
            // The fund and exchange rules live in UIWelfareDataMgr; these wrappers only add
            // logging and a false fallback on exceptions.
            FundStatus = PureSingleton<UIWelfareDataMgr>.instance.FundHavePoint();
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);

            FundStatus = false;
        }

    }

    /// <summary>
    /// 兑换
    /// </summary>
    public bool ExchangeStatus
    {
        get { return exchangeStatus; }
        set
        {
            exchangeStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Exchange, value);
            CheckWelfare();
        }
    }
    private void CheckExchange()
    {
        try
        {
            ExchangeStatus = PureSingleton<UIWelfareDataMgr>.instance.ExchangeHavePoint();
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);

            ExchangeStatus = false;
        }

    }

    /// <summary>
    /// 新手指导
    /// </summary>
    public bool NoviceStatus
    {
        get { return noviceStatus; }
        set
        {
            noviceStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Novice, value);
            CheckWelfare();
        }
    }
    private void CheckNovice()
    {
        // The novice and every-day task badges are decided by UITaskDataMgr.
        NoviceStatus = PureSingleton<UITaskDataMgr>.instance.NoviceHavePoint();
    }

    /// <summary>
    /// 每日任务
    /// </summary>
    public bool EveryDayStatus
    {
        get { return everyDayStatus; }
        set
        {
            everyDayStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_EveryDay, value);
            CheckWelfare();
        }
    }
    private void CheckEveryDay()
    {
        EveryDayStatus = PureSingleton<UITaskDataMgr>.instance.EveryDayHavePoint();
    }
    #endregion


    #region 成就
    /// <summary>
    /// 成就红点
    /// </summary>
    public bool AchievementStatus
    {
        get { return achievementStatus; }
        set
        {
            achievementStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Achievement, value);
            CheckFunction();
        }
    }

    private void CheckAchievement()
    {
        try
        {
            // The Achievement module must be open; the task manager is asked only when it is.
            AchievementStatus = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Achievement) == OpenFlag.Open
            && PureSingleton<UITaskDataMgr>.instance.AchievementHavePoint();
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);

            AchievementStatus = false;
        }

    }
    #endregion

    #region 打造
    /// <summary>
    /// 打造红点
    /// </summary>
    public bool EquipStatus
    {
        get { return equipStatus; }
        set
        {
            equipStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Equip, value);
            CheckFunction();
        }
    }

    private void CheckEquip()
    {
        try
        {
            // An equipment entry can be crafted when the bag holds every item in its MadeEquipCfg.
            // MadeEquipCfg is looked up with the same id as the EquipCfg entry.
            List<EquipCfg> cfgList = BaseCfgHelper<EquipCfgHelper, EquipCfg>.instance.GetAllCfg();
            int mI = cfgList.Count;
            for (int i = 0; i < mI; i++)
            {
                List<ItemData> needItemD = BaseCfgHelper<MadeEquipCfgHelper, MadeEquipCfg>.instance.GetCfg(cfgList[i].id).NeedItems;
                int itemLength = needItemD.Count;
                ItemData itemD;
                // Reset for each equipment entry, so one entry's result never carries into the
                // next.
                bool havePoint = false;
                for (int k = 0; k < itemLength; k++)
                {
                    itemD = needItemD[k];
                    if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemD.item) >= itemD.num)
                    {
                        // havePoint becomes true only when the last required item also passes; any
                        // shortfall breaks out first. An empty NeedItems list leaves it false.
                        if (k == itemLength - 1)
                        {
                            havePoint = true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                if (havePoint)
                {
                    // The first craftable entry is enough to show the badge, so the scan stops
                    // here.
                    EquipStatus = true;
                    return;
                }
            }
            EquipStatus = false;
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);

            EquipStatus = false;
        }

    }
    #endregion

    #region 卡牌
    /// <summary>
    /// 卡牌红点
    /// </summary>
    public bool CardStatus
    {
        get { return cardStatus; }
        set
        {
            cardStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Card, value);
            CheckFunction();
        }
    }

    /// <summary>
    /// 检测卡牌
    /// </summary>
    private void CheckCard()
    {
        // The first call builds the four maps and fills them. The fill methods call CheckCard
        // again once cardEquip exists, and that later call takes the aggregating branch below.
        if (cardEvolution == null)
        {
            cardEvolution = new Dictionary<long, bool>();
            cardSkill = new Dictionary<long, bool>();
            cardEquip = new Dictionary<long, bool>();
            cardSuperEvolution = new Dictionary<long, bool>();
            // Evolution is filled synchronously here, not through the delayed RecheckCardEvolution
            // path.
            NextTimeCanCheck();
            RecheckCardSkill();
            RecheckCardEquip();
        }
        else
        {
            // Having enough card pieces shows the card badge without scanning the per-card maps.
            if (CardPieceStatus)
            {
                CardStatus = true;
                return;
            }
            bool bo = false;
            // One enumerator variable is reused for the three maps. They are scanned in order and
            // the scan stops at the first true value; super evolution is not part of this
            // aggregate.
            var vs = cardEvolution.Values.GetEnumerator();
            while (vs.MoveNext())
            {
                if (vs.Current)
                {
                    bo = true;
                    break;
                }
            }
            if (!bo)
            {
                vs = cardSkill.Values.GetEnumerator();
                while (vs.MoveNext())
                {
                    if (vs.Current)
                    {
                        bo = true;
                        break;
                    }
                }
            }
            if (!bo)
            {
                vs = cardEquip.Values.GetEnumerator();
                while (vs.MoveNext())
                {
                    if (vs.Current)
                    {
                        bo = true;
                        break;
                    }
                }
            }
            // Setting CardStatus posts RedPoint_Card and recomputes the function group.
            CardStatus = bo;
        }
    }

    /// <summary>
    /// 重新检测装备
    /// </summary>
    private void RecheckCardEquip()
    {
        // Rewrites the equip entry for every card now in cardAllList. Entries for cards no longer
        // listed stay until RemoveCard deletes them.
        List<CardVo> list = PureSingleton<UICardDataMgr>.instance.cardAllList;
        CardVo card;
        int mI = list.Count;
        bool haveCard;
        // Read once per pass; while CardMain_Equip is closed every card gets false without running
        // the per-card check.
        bool isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip) == OpenFlag.Open;
        for (int m = 0; m < mI; m++)
        {
            card = list[m];
            if (isOpen)
                haveCard = CheckCardEquip(card);
            else
                haveCard = false;
            AddToEquip(card.cardId, haveCard);
        }
        CheckCard();
        // Posted with no payload after the aggregate is refreshed; listeners query
        // GetCardEquipPoint for each card.
        MessageCenter.PostMessage(EMessage.RedPoint_CardEquip);
    }

    /// <summary>
    /// 加入dictionary
    /// </summary>
    private void AddToEquip(long cardID, bool havePoint)
    {
        // Inserts or overwrites, so repeated rechecks of the same card keep one entry.
        if (cardEquip.ContainsKey(cardID))
            cardEquip[cardID] = havePoint;
        else
            cardEquip.Add(cardID, havePoint);
    }

    /// <summary>
    /// 检查装备
    /// </summary>
    private bool CheckCardEquip(CardVo CurCard)
    {
        if (CurCard.cfg == null)
        {
            // A card without config is logged and treated as having no equip badge.
            OutLog.Log("CurrnetCard id is not found ..id=" + CurCard.baseId);
            return false;
        }
        // Pet cards never show the equip badge.
        if (CurCard.cfg.career == ECareerType.Pet)
            return false;

        try
        {
            List<Equipment> EquipInBagList = PureSingleton<UIEquipDataMgr>.instance.NotEquipList;
            List<EquipVo> EquipVolist = CurCard.TheEquipList;
            // The badge needs at least one unequipped piece in the bag and fewer than four items
            // worn by the card; slots 0 to 3 are then tested in turn through the card manager.
            if (EquipInBagList.Count > 0 && EquipVolist.Count < 4)
            {
                bool CanEquip;
                for (int m = 0; m < 4; m++)
                {
                    CanEquip = PureSingleton<UICardDataMgr>.instance.GetCardIsCanEquip(CurCard, (EEquipSlot)m);
                    if (CanEquip)
                        return true;

                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and the method falls through to false.
            OutLog.LogError(ex.Message,ex.StackTrace);
        }

        return false;
    }

    /// <summary>
    /// 重新检测技能
    /// </summary>
    private void RecheckCardSkill()
    {
        List<CardVo> list = PureSingleton<UICardDataMgr>.instance.cardAllList;
        CardVo card;
        int mI = list.Count;
        bool haveCard;


        // While CardMain_SkillUpLv is closed every card's skill entry is false.
        bool isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv) == OpenFlag.Open;

        for (int m = 0; m < mI; m++)
        {
            card = list[m];
            if (isOpen)
                haveCard = CheckCardSkill(card);
            else
                haveCard = false;

            AddToSkill(card.cardId, haveCard);
        }
        MessageCenter.PostMessage(EMessage.RedPoint_CardSkill);
        // CheckCard is called only after the maps exist, so this pass does not start the
        // first-time fill.
        if (cardEquip != null)
            CheckCard();
    }

    /// <summary>
    /// 加入dictionary
    /// </summary>
    private void AddToSkill(long cardID, bool havePoint)
    {
        // Same insert-or-overwrite rule as AddToEquip.
        if (cardSkill.ContainsKey(cardID))
            cardSkill[cardID] = havePoint;
        else
            cardSkill.Add(cardID, havePoint);
    }

    /// <summary>
    /// 检查技能
    /// </summary>
    private bool CheckCardSkill(CardVo CurCard)
    {
        // With no skill points in the bag no card can upgrade, so the skill scan is skipped.
        if (PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.SkillPoint) <= 0)
            return false;

        int mI = CurCard.skillList.Count;
        bool isCanUp = false;

        try
        {
            if (CurCard.cfg == null)
            {
                OutLog.Log("CurrnetCard id is not found ..id=" + CurCard.baseId);
                return false;
            }
            battle.HSkillInfo currSkill;
            ItemData evolveItemD;
            for (int m = 0; m < mI; m++)
            {
                currSkill = CurCard.skillList[m];

                if (currSkill == null || currSkill.cfgSkill == null)
                {
                    OutLog.Log("currSkill==" + currSkill + ",curSkillCfgID=" + (currSkill == null ? 0 : currSkill.id));
                    continue;
                }
                // An Upgrade-type skill can level up while it is below the card's level and the
                // gold covers UpSkillNeedMoney. For example, a card at level 30 with a skill at
                // level 25, cost 5000 and 6000 gold shows the badge.
                if (currSkill.cfgSkill.upgradeType == ESkillUpgradeType.Upgrade && currSkill.level < CurCard.level)
                {
                    if (PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Gold) >= currSkill.UpSkillNeedMoney())
                    {
                        isCanUp = true;
                        break;
                    }
                }
                else if (currSkill.cfgSkill.upgradeType == ESkillUpgradeType.Evolve)
                {
                    // An Evolve-type skill needs its evolveConsume item in the stated amount;
                    // level and gold are not checked for this type.
                    evolveItemD = currSkill.cfgSkill.evolveConsume;
                    if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(evolveItemD.item) >= evolveItemD.num)
                    {
                        isCanUp = true;
                        break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message,ex.StackTrace);
        }

        return isCanUp;
    }

    /// <summary>
    /// 重新检测进化
    /// </summary>
    private void RecheckCardEvolution()
    {
        // Drops the request when a delayed recheck is already pending; the flag is cleared at the
        // end of NextTimeCanCheck.
        if (isEvolutionChecking)
            return;
        isEvolutionChecking = true;
        // Runs the full evolution pass once after a 2000 delay, so a burst of requests becomes one
        // scan.
        TimerBaseManager<TimerManager>.instance.DoOnce(2000, NextTimeCanCheck);
    }

    /// <summary>
    /// Computes both the evolution and super-evolution entry for every listed card, each under its
    /// own module flag, and then refreshes the aggregate.
    /// </summary>
    private void NextTimeCanCheck()
    {
        List<CardVo> list = PureSingleton<UICardDataMgr>.instance.cardAllList;
        CardVo card;
        int mI = list.Count;
        bool haveCard, haveSuperCard;
        bool isOpen = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution) == OpenFlag.Open;
        bool isOpenSuper = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution) == OpenFlag.Open;
        for (int m = 0; m < mI; m++)
        {
            card = list[m];
            if (isOpen)
                haveCard = CheckCardEvolution(card);
            else
                haveCard = false;

            if (isOpenSuper)
                haveSuperCard = CheckCardSuperEvolution(card);
            else
                haveSuperCard = false;

            AddToEvolution(card.cardId, haveCard);
            AddToSuperEvolution(card.cardId, haveSuperCard);
        }
        MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution);
        if (cardEquip != null)
            CheckCard();
        // Cleared last, so new RecheckCardEvolution requests are accepted only after this pass has
        // finished.
        isEvolutionChecking = false;
    }

    /// <summary>
    /// 加入dictionary
    /// </summary>
    private void AddToEvolution(long cardID, bool havePoint)
    {
        if (cardEvolution.ContainsKey(cardID))
            cardEvolution[cardID] = havePoint;
        else
            cardEvolution.Add(cardID, havePoint);
    }

    /// <summary>
    /// 加入dictionary
    /// </summary>
    private void AddToSuperEvolution(long cardID, bool havePoint)
    {
        if (cardSuperEvolution.ContainsKey(cardID))
            cardSuperEvolution[cardID] = havePoint;
        else
            cardSuperEvolution.Add(cardID, havePoint);
    }
    /// <summary>
    /// 检查高级进化
    /// </summary>
    private bool CheckCardSuperEvolution(CardVo CurCard)
    {
        CardEvolutionCfg cfg;
        bool isCanUp = false;
        try
        {
            if (CurCard.cfg == null)
            {
                OutLog.Log("CurrnetCard id is not found ..id=" + CurCard.baseId);
                return false;
            }
            // Only cards whose config has a nonzero super_evolution_id are considered; all others
            // stay false.
            if (CurCard.cfg.super_evolution_id != 0)
            {
                cfg = CurCard.EvolutionCfg;
                CardCfg mainCfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(CurCard.EvolutionCfg.card);
                CardCfg fusionCfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(CurCard.EvolutionCfg.copyCard);

                // The card needs enough gold, the required star, at least
                // WorldRule.card_evolution_level, and at least the quality of the evolution's main
                // card.
                if (PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Gold) >= cfg.gold
                    && CurCard.star >= cfg.star
                    && CurCard.level >= WorldRule.card_evolution_level
                    && CurCard.cfg.quality >= mainCfg.quality)
                {
                    // The copy card must be owned and must meet its own star, level and quality
                    // limits; if it is not owned the result stays false.
                    CardVo fusio = PureSingleton<UICardDataMgr>.instance.GetCardByCfgID(cfg.copyCard);
                    if (fusio != null
                        && fusio.star >= cfg.copyCardStar
                        && fusio.level >= WorldRule.card_evolution_level
                        && fusio.cfg.quality >= fusionCfg.quality)
                    {
                        isCanUp = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);
        }
        return isCanUp;
    }
    /// <summary>
    /// 检查进化
    /// </summary>
    private bool CheckCardEvolution(CardVo CurCard)
    {
        CardAdvanceCfg advanceCfg;
        CardUpstarCfg upStarCfg;
        int mI;
        ItemData itemData;
        bool isCanUp = false;
        try
        {
            if (CurCard.cfg == null)
            {
                OutLog.Log("CurrnetCard id is not found ..id=" + CurCard.baseId);
                return false;
            }
            // A nonzero advanceTo means an advance is possible. It needs gold of at least coin, a
            // level of at least the required level, and every needItem in full.
            if (CurCard.cfg.advanceTo != 0)
            {
                advanceCfg = CurCard.AdvanceCfg;
                mI = advanceCfg.needItem.Count;
                isCanUp = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Gold) >= advanceCfg.coin;
                if (isCanUp)
                    isCanUp = CurCard.level >= advanceCfg.level;
                if (isCanUp)
                {
                    for (int m = 0; m < mI; m++)
                    {
                        itemData = advanceCfg.needItem[m];
                        if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemData.item) < itemData.num)
                        {
                            isCanUp = false;
                            break;
                        }
                    }
                }
            }

            // When advancing is not possible, the up-star path is tried. Each pcs[m] piece id is
            // paired with num[m]. For example, pcs [A, B] with num [10, 5] and 12 A and 4 B in the
            // bag gives false.
            if (!isCanUp)
            {
                upStarCfg = CurCard.UpstarCfg;
                if (upStarCfg != null)
                {
                    mI = upStarCfg.num.Count;
                    isCanUp = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)MoneyType.Gold) >= upStarCfg.coin;
                    if (isCanUp)
                    {
                        for (int m = 0; m < mI; m++)
                        {
                            if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(CurCard.cfg.pcs[m]) < upStarCfg.num[m])
                            {
                                isCanUp = false;
                                break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message,ex.StackTrace);
        }
        return isCanUp;
    }
    /// <summary>
    /// 获取卡牌小红点状态
    /// </summary>
    public bool GetCardPoint(long cardId)
    {
        // If the card is missing from any map, CheckCard is run and false is returned for this
        // call. After the first fill, CheckCard adds no entries, so an unknown id stays false
        // until a recheck or RefreshCard adds it.
        if (cardEvolution == null || !cardEvolution.ContainsKey(cardId) || !cardSkill.ContainsKey(cardId) || !cardEquip.ContainsKey(cardId) || !cardSuperEvolution.ContainsKey(cardId))
        {
            CheckCard();
            return false;
        }
        return cardEvolution[cardId] || cardSkill[cardId] || cardEquip[cardId] || cardSuperEvolution[cardId];
    }
    /// <summary>
    /// 获取卡牌进化小红点状态
    /// </summary>
    public bool GetCardEvolutionPoint(long cardId)
    {
        // The per-kind getters below follow the same rule as GetCardPoint but test only their own
        // map.
        if (cardEvolution == null || !cardEvolution.ContainsKey(cardId))
        {
            CheckCard();
            return false;
        }
        return cardEvolution[cardId];
    }
    /// <summary>
    /// 获取卡牌技能小红点状态
    /// </summary>
    public bool GetCardSkillPoint(long cardId)
    {
        if (cardSkill == null || !cardSkill.ContainsKey(cardId))
        {
            CheckCard();
            return false;
        }
        return cardSkill[cardId];
    }
    /// <summary>
    /// 获取卡牌装备小红点状态
    /// </summary>
    public bool GetCardEquipPoint(long cardId)
    {
        if (cardEquip == null || !cardEquip.ContainsKey(cardId))
        {
            CheckCard();
            return false;
        }
        return cardEquip[cardId];
    }
    /// <summary>
    /// 获取卡牌高级进化小红点状态
    /// </summary>
    public bool GetCardSuperEvolutionPoint(long cardId)
    {
        if (cardSuperEvolution == null || !cardSuperEvolution.ContainsKey(cardId))
        {
            CheckCard();
            return false;
        }
        return cardSuperEvolution[cardId];
    }

    /// <summary>
    /// Rebuilds all four entries for one card, honouring each module flag. It posts nothing and
    /// needs the maps to be allocated already.
    /// </summary>
    private void RefreshCard(CardVo card)
    {
        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Evolution) != OpenFlag.Open)
            AddToEvolution(card.cardId, false);
        else
            AddToEvolution(card.cardId, CheckCardEvolution(card));

        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution) != OpenFlag.Open)
            AddToSuperEvolution(card.cardId, false);
        else
            AddToSuperEvolution(card.cardId, CheckCardSuperEvolution(card));


        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_SkillUpLv) != OpenFlag.Open)
            AddToSkill(card.cardId, false);
        else
            AddToSkill(card.cardId, CheckCardSkill(card));

        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_Equip) != OpenFlag.Open)
            AddToEquip(card.cardId, false);
        else
            AddToEquip(card.cardId, CheckCardEquip(card));
    }

    private void RemoveCard(long cardId)
    {
        // Deletes the evolution, skill and equip entries; the cardSuperEvolution entry is left in
        // place.
        if (cardEvolution != null && cardEvolution.ContainsKey(cardId))
        {
            cardEvolution.Remove(cardId);
            cardSkill.Remove(cardId);
            cardEquip.Remove(cardId);
        }
    }

    /// <summary>
    /// 卡牌碎片小红点
    /// </summary>
    public bool CardPieceStatus
    {
        get { return cardPieceStatus; }
        set
        {
            cardPieceStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_CardPiece, value);
            // Card pieces feed CardStatus, so every change reruns CheckCard; if the maps do not
            // exist yet, this starts the first-time fill.
            CheckCard();
        }
    }
    private void CheckCardPiece()
    {
        try
        {
            // Drops every compound entry whose target card's first piece id appears in the piece
            // list of a card already owned, so owned cards do not show a piece badge.
            List<PcsCompoundCfg> list = BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.GetAllCfg();
            //去除不需要展示的
            list.RemoveAll((a) => { return PureSingleton<UICardDataMgr>.instance.cardAllList.Find((b) => { return b.cfg.pcs.Contains(a.TargetCardCfg.pcs[0]); }) != null; });

            bool havePoint = false;
            {
                int mI = list.Count, itemLength;
                PcsCompoundCfg cfg;
                for (int m = 0; m < mI; m++)
                {
                    cfg = list[m];

                    // A target card can be compounded when every piece count reaches num[k], which
                    // is paired by index with pcs[k]. For example, pcs [P] with num [50] and 50 P
                    // in the bag shows the badge.
                    itemLength = cfg.TargetCardCfg.pcs.Count;
                    for (int k = 0; k < itemLength; k++)
                    {
                        if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.TargetCardCfg.pcs[k]) >= cfg.num[k])
                        {
                            if (k == itemLength - 1)
                            {
                                havePoint = true;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The first target that can be compounded sets the badge and ends the scan.
                    if (havePoint)
                    {
                        CardPieceStatus = true;
                        return;
                    }
                }

            }

            CardPieceStatus = false;
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);
            CardPieceStatus = false;
        }

    }
    #endregion

    #region 公会
    public bool GuildStatus
    {
        get { return guildStatus; }
        set
        {
            guildStatus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_Guild, value);
        }
    }
    private void CheckGuild()
    {
        // The guild badge is on when either the apply list or the event list has a badge.
        GuildStatus = GuildApplyStatus || GuildEventStatus;
    }

    /// <summary>
    /// 申请表红点
    /// </summary>
    public bool GuildApplyStatus
    {
        get { return guildApplyStatus; }
        set
        {
            guildApplyStatus = value;
            // The group is recomputed before this flag's own message, so RedPoint_Guild is posted
            // before RedPoint_GuildApply.
            CheckGuild();
            MessageCenter.PostMessage(EMessage.RedPoint_GuildApply, value);
        }
    }
    private void CheckGuildApply()
    {
        // A null apply list counts as no pending applications.
        GuildApplyStatus = PureSingleton<UIGuildDataMgr>.instance.applyList == null ? false : PureSingleton<UIGuildDataMgr>.instance.applyList.Count > 0;
    }

    /// <summary>
    /// 事件表红点
    /// </summary>
    public bool GuildEventStatus
    {
        get { return guildEventStatus; }
        set
        {
            guildEventStatus = value;
            CheckGuild();
            MessageCenter.PostMessage(EMessage.RedPoint_GuildEvent, value);
        }
    }
    private void CheckGuildEvent()
    {
        // The guild manager decides the event badge; its setter refreshes the guild group as the
        // apply setter does.
        GuildEventStatus = PureSingleton<UIGuildDataMgr>.instance.GetEventPoint();
    }
    #endregion
}
