/// <summary>
/// Handles replies for the welfare module's recharge, exchange and growth fund commands. Info
/// replies are stored without a result check. They then rerun the main-city welfare entry check
/// and, during initial loading, report to GameInitRequest.ReceptionData. Action replies that carry
/// a result code show a tip and return on failure. On success they write UIWelfareDataMgr fields
/// directly and post MessageCenter events for the welfare views and the red-point checks.
/// </summary>
public class UIWelfareReception : NetBaseReception<UIWelfareReception>, INetReception
{
    
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Same overlay rule as the sign replies: the overlay is kept during initial loading and
        // for commands at or above ECmdLoginRegStart.
        if(!GameInitRequest.isInitRequest&&!GameInitRequest.isGettingData&&mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }
        switch ((WelfareCmd)mCmd)
        {

                //充值
            case WelfareCmd.GET_INFO:
                UIWelfareNetVo.ChargeGetInfoSVo vo1 = Util.ToObject<UIWelfareNetVo.ChargeGetInfoSVo>(json);
                PureSingleton<UIWelfareDataMgr>.instance.SetChargeData(vo1);
			 	PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                if (GameInitRequest.isGettingData)
                    GameInitRequest.ReceptionData();
                break;
            case WelfareCmd.GET_CHARGE_REWARD:
                UIWelfareNetVo.GetChargeRewardSVo vo2 = Util.ToObject<UIWelfareNetVo.GetChargeRewardSVo>(json);
                if (vo2.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo2.result);
                    return;
                }


                // The server's finished-charge count and the taken flag for today's charge reward
                // are stored before posting, so listeners of Welfare_GetChargeReward see the
                // updated values.
                PureSingleton<UIWelfareDataMgr>.instance.finishChargeNum = vo2.finishChargeNum;
                PureSingleton<UIWelfareDataMgr>.instance.isGetDayChargeReward = true;
                MessageCenter.PostMessage(EMessage.Welfare_GetChargeReward);
                MessageCenter.PostMessage(EMessage.RedPoint_Topup_Check);
                break;

            case WelfareCmd.GET_CUMULATIVECHARGE_REWARD:
                CommonResult vo3 = Util.ToObject<CommonResult>(json);
                if (vo3.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo3.result);
                    return;
                }

                // Claiming a cumulative reward restarts the finished count at 0 and moves on to
                // the next cumulative id. For example, currCumulativeId 3 becomes 4.
                PureSingleton<UIWelfareDataMgr>.instance.finishChargeNum=0;
                PureSingleton<UIWelfareDataMgr>.instance.currCumulativeId++;
                MessageCenter.PostMessage(EMessage.Welfare_GetyTotalChargeReward);
                break;
                //兑换

            case WelfareCmd.GET_EXCHANGE_INFO:
                UIWelfareNetVo.ExchangeInfoSVo vo4 = Util.ToObject<UIWelfareNetVo.ExchangeInfoSVo>(json);
                PureSingleton<UIWelfareDataMgr>.instance.SetExchangeData(vo4.exchanges,vo4.refeshNum);
			 	PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                if (GameInitRequest.isGettingData)
                    GameInitRequest.ReceptionData();
                break;

            case WelfareCmd.EXCHANGE:
                // Exchange replies have no result check. The returned id and count go straight
                // into UIWelfareDataMgr, and only the red-point check is posted.
                UIWelfareNetVo.ExchangeSVo vo5 = Util.ToObject<UIWelfareNetVo.ExchangeSVo>(json);
                PureSingleton<UIWelfareDataMgr>.instance.SetExchangeData(vo5.exchangeId, vo5.exchangeNums);
                MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);
                break;

            case WelfareCmd.refresh_exchange:
                UIWelfareNetVo.RefreshExchangeSVo vo6 = Util.ToObject<UIWelfareNetVo.RefreshExchangeSVo>(json);
                if (vo6.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo6.result);
                    return;
                }

			     // The purchase cost is looked up using the refresh count stored before this
			     // reply, plus one. This must run before SetExchangeData overwrites refeshNum. For
			     // example, after 2 earlier refreshes it reads BuyCountCfg 3 and records that
			     // entry's exchange price.
			     BuyCountCfg buyCfg = BaseCfgHelper<BuyCountCfgHelper,BuyCountCfg>.instance.GetCfg(PureSingleton<UIWelfareDataMgr>.instance.refeshNum+1);
			     TDGAUtil.OnPurchase("刷新兑换信息"+TDGAUtil.GetPlatformName(), 1,buyCfg.exchange);
               PureSingleton<UIWelfareDataMgr>.instance.SetExchangeData(vo6.exchanges,vo6.refeshNum);
                MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);
                break;

                //基金
            case WelfareCmd.BUY_FUND:

                CommonResult vo7 = Util.ToObject<CommonResult>(json);
                if (vo7.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo7.result);
                    return;
                }
                // A fund purchase sets isBuyFund and adds one to tatolBuyNum locally, without
                // waiting for a new fund info reply.
                PureSingleton<UIWelfareDataMgr>.instance.isBuyFund = true;
                PureSingleton<UIWelfareDataMgr>.instance.tatolBuyNum++;
                MessageCenter.PostMessage(EMessage.Welfare_BuyFund);
                MessageCenter.PostMessage(EMessage.RedPoint_Fund_Check);
			    TDGAUtil.OnPurchase("购买成长基金", 1,WorldRule.welfare_buy_fund_cost);
                break;

            case WelfareCmd.GET_FUND_INFO:
                UIWelfareNetVo.FundInfoSVo vo8 = Util.ToObject<UIWelfareNetVo.FundInfoSVo>(json);
                PureSingleton<UIWelfareDataMgr>.instance.SetFundData(vo8);
			 	PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                if (GameInitRequest.isGettingData)
                    GameInitRequest.ReceptionData();
                break;

            case WelfareCmd.GET_PERSON_FUND_REWARD:
                UIWelfareNetVo.GetPerFundRewardSVo vo9 = Util.ToObject<UIWelfareNetVo.GetPerFundRewardSVo>(json);
                if (vo9.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo9.result);
                    return;
                }
                // The server's full claimed list replaces the local list instead of adding a
                // single entry.
                PureSingleton<UIWelfareDataMgr>.instance.hasGetList = vo9.hasGetList;
                MessageCenter.PostMessage(EMessage.Welfare_GetPersonFund);
                MessageCenter.PostMessage(EMessage.RedPoint_Fund_Check);
                break;
            case WelfareCmd.GET_SERVER_FUND_REWARD:
                UIWelfareNetVo.GetSerFundRewardSVo vo10 = Util.ToObject<UIWelfareNetVo.GetSerFundRewardSVo>(json);
                if (vo10.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo10.result);
                    return;
                }
                PureSingleton<UIWelfareDataMgr>.instance.hasGetPersonList = vo10.hasGetSerList;
                MessageCenter.PostMessage(EMessage.Welfare_GetServerFund);
                MessageCenter.PostMessage(EMessage.RedPoint_Fund_Check);
                break;
        }
    }

}
