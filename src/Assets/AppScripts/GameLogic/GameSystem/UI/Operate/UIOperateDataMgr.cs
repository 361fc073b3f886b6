/*
 * Keeps the client copy of the operations activities (seven-day sign-in, month card, cumulative
 * top-up and cost, festival activities) and turns each server update into MessageCenter posts that
 * the Operate panel and the red-point checks listen to. UIOperateReception parses the replies and
 * calls the Get* and Push* methods here, and UIOperateRequest writes exchangeIndex before a
 * festival reward request. The isOpen* flags are one-shot: if one is true when the matching info
 * arrives, that reply posts its open or refresh message once and clears the flag. The instance
 * registers itself with DisposeDataMgr when it is constructed.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIOperateDataMgr : PureSingleton<UIOperateDataMgr>, IDispose
{
    #region 数据
    /// <summary>
    /// Latest seven-day info; GetSevenReward edits its hasNotGetReward, so this must be received
    /// before any reward reply.
    /// </summary>
    internal UIOperateNetVo.SevenActivitysSVo sevenVo;

    /// <summary>
    /// One-shot request: when true, the next GetSevenInfo opens the Operate panel on the SevenSign
    /// page and resets it to false.
    /// </summary>
    internal bool isOpenSeven = false;

    //月卡
    internal UIOperateNetVo.MECardActivitysSVo cardVo;

    //累积
    internal UIOperateNetVo.CumulativeActivitysSVo cumulativeVo;

    //累积充值开关
    internal bool isCumulativeTopup;
    /// <summary>
    /// isCumulativeTopup and isCumulativeCost mirror the server's isOpen for activities 1 and 2;
    /// both info replies and PushActivityStatus overwrite them.
    /// </summary>
    internal bool isCumulativeCost;
    /// <summary>
    /// One-shot refresh requests for activities 1 and 2, each cleared by the info reply that
    /// consumes it.
    /// </summary>
    internal bool isOpenCumulativeTopup = false;
    internal bool isOpenCumulativeCost = false;

    //节日
    internal UIOperateNetVo.FestivalActivitysSVo festivalVo;

    //节日庆典开关
    internal bool isFestivalOne;

    //兑换中心
    internal bool isFestivalTwo;
    /// <summary>
    /// One-shot refresh requests for festival activities 4 and 5, consumed the same way as the
    /// cumulative ones.
    /// </summary>
    internal bool isOpenFestivalOne;
    internal bool isOpenFestivalTwo;

    /// <summary>
    /// Id of the last reward requested for activity 4, written by
    /// UIOperateRequest.GetFestivalativeReward before it sends.
    /// </summary>
    internal int exchangeIndex;
    internal int cumulativeTopup;
    internal int cumulativeCost;
    #endregion


    #region 网络回调

    /// <summary>
    /// Stores the info, opens the panel only if that was requested, then always posts the SevenSign
    /// refresh and the red-point check.
    /// </summary>
    internal void GetSevenInfo(UIOperateNetVo.SevenActivitysSVo vo)
    {
        sevenVo = vo;
        if(isOpenSeven)
        {
            isOpenSeven = false;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Operate, new PanelData(UIOperateType.SevenSign));
        }
        MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.SevenSign);
        MessageCenter.PostMessage(EMessage.RedPoint_SevenSign_Check);
    }

    internal void GetSevenReward()
    {
        // Takes the player's current createDays out of the unclaimed list, so the claimed reward
        // counts as today's; sevenVo must already be set.
        sevenVo.hasNotGetReward.Remove((PlayerData.playerVo.createDays));
        MessageCenter.PostMessage(EMessage.Refresh_Seven);
        MessageCenter.PostMessage(EMessage.RedPoint_SevenSign_Check);
    }

    /// <summary>
    /// Unlike the seven-day info, this always opens the panel on the Card page, including when a
    /// card gift claim triggers a fresh info request.
    /// </summary>
    internal void GetCardInfo(UIOperateNetVo.MECardActivitysSVo vo)
    {
        cardVo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Operate, new PanelData(UIOperateType.Card));
        MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.Card);
        MessageCenter.PostMessage(EMessage.RedPoint_MonthCard_Check);
    }

    internal void GetCumulativeActivitysInfo(UIOperateNetVo.CumulativeActivitysSVo vo)
    {
        cumulativeVo = vo;
        // Only ids 1 and 2 change flags; any other id is still stored in cumulativeVo. Example: id
        // 2 with isOpen true sets isCumulativeCost, and if isOpenCumulativeCost was set,
        // CumulativeCost is refreshed once.
        if (vo.openInfoVos.activityId == 1)
        {
            isCumulativeTopup = vo.openInfoVos.isOpen;
            if (isOpenCumulativeTopup)
            {
                isOpenCumulativeTopup = false;
                MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.CumulativeTopUp);
            }
        }

        if (vo.openInfoVos.activityId == 2)
        {
            isCumulativeCost = vo.openInfoVos.isOpen;
            if (isOpenCumulativeCost)
            {
                isOpenCumulativeCost = false;
                MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.CumulativeCost);
            }
        }
    }

    internal void GetFestivalActivitysInfo(UIOperateNetVo.FestivalActivitysSVo vo)
    {
        festivalVo = vo;

        // Same scheme for the festival ids: 4 drives isFestivalOne and Activity1, 5 drives
        // isFestivalTwo and Activity2.
        if (vo.openInfoVos.activityId == 4)
        {
            isFestivalOne = vo.openInfoVos.isOpen;
            if (isOpenFestivalOne)
            {
                isOpenFestivalOne = false;
                MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.Activity1);
            }
        }

        if (vo.openInfoVos.activityId == 5)
        {
            isFestivalTwo = vo.openInfoVos.isOpen;
            if (isOpenFestivalTwo)
            {
                isOpenFestivalTwo = false;
                MessageCenter.PostMessage(EMessage.Reresh_Operate_Panel, UIOperateType.Activity2);
            }
        }
    }

    internal void PushCard(UIOperateNetVo.BuyMECardSVo vo)
    {
        // A purchase push that arrives before any card info is dropped; otherwise only the two
        // bought flags are copied into the stored info.
        if (this.cardVo == null) return;
        this.cardVo.isBuyedExtremeCard = vo.isBuyedExtremeCard;
        this.cardVo.isBuyedMonthCard = vo.isBuyedMonthCard;
        MessageCenter.PostMessage(EMessage.Refresh_Card);
    }

    internal void GetCumulativeReward(UIOperateNetVo.GetCumulativeRewardSVo vo)
    {
        // Replaces the whole claimed list with the server's copy; cumulativeVo must have been
        // received first.
        cumulativeVo.hasGetRewardList = vo.hasGetRewardList;
        MessageCenter.PostMessage(EMessage.Refresh_Cumulative);
    }

    internal void GetFestivalativeReward(UIOperateNetVo.GetFestivalativeRewardSVo vo)
    {
        festivalVo.buyActivityHasGeted = vo.buyActivityHasGeted;

        // The refresh target comes from festivalVo's activityId, the activity of the last info
        // received, not from the reward reply: 4 refreshes the collect view, 5 the buy view.
        if (festivalVo.activityId == 4)
        {
            MessageCenter.PostMessage(EMessage.Refresh_Collet);
        }
        if (festivalVo.activityId == 5)
        {
            MessageCenter.PostMessage(EMessage.Refresh_Festivalative);
        }
    }

    internal void PushActivityStatus(UIOperateNetVo.PushActivityStatusSVo vo)
    {
        // Only flips an open flag and posts Refresh_State; the stored infos and the one-shot flags
        // are untouched, and ids other than 1, 2, 4 and 5 are ignored.
        switch (vo.activityId)
        {
            case 1:
                isCumulativeTopup = vo.isOpen;
                MessageCenter.PostMessage(EMessage.Refresh_State);
                break;
            case 2:
                isCumulativeCost = vo.isOpen;
                MessageCenter.PostMessage(EMessage.Refresh_State);
                break;
            case 4:
                isFestivalOne = vo.isOpen;
                MessageCenter.PostMessage(EMessage.Refresh_State);
                break;
            case 5:
                isFestivalTwo = vo.isOpen;
                MessageCenter.PostMessage(EMessage.Refresh_State);
                break;
        }
    }

    #endregion

    /// <summary>
    /// Registers the singleton with DisposeDataMgr on first construction.
    /// </summary>
    public UIOperateDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    private int trash;

    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }
            else if (trash != 0)
            {
                return trash;
            }
            return 0;
        }
    }

    #region IDispose 成员

    public void Dispose()
    {
    }

    #endregion
}
