/*
 * Field-only message classes for the sign-in and welfare screens, filled from server JSON or sent
 * as request fields, with no logic of their own. Types deriving from CommonResult also carry its
 * result code, which callers check before using the other fields. The list fields start as empty
 * lists rather than null.
 */
using UnityEngine;
using System.Collections.Generic;

public class QiandaoNetVo
{
	public class BuQianSVo{
		public EResultCode result;
		public int totalNum;
	}
	public class BuQianCVo{
		public int times;
	}
	public class QiandaoCVo{
		public int qiandaoId;
	}
	public class QiandaoSVo{
		public EResultCode result;
		public int totalNum;

	}

	public class GetQiandaoRewardSVo{
		public EResultCode result;

	}
	public class GetFristChargeStatus{
		public int status;

	}
	public class GetFristChargeRewardSVo{
		public EResultCode result;
	}
}
public class UIWelfareNetVo
{
    public class ExchangeVo
    {
        public int exchangeId;//兑换id
        public int exchangeNum;//兑换次数
    }

    public class ChargeGetInfoSVo
    {
        public int currCharegeId;//充值
        public int currCumulativeId;//累计
        public int currChargeValue;//当前充值钻石
        public int finishChargeNum;
        public bool isGetDayChargeReward;//是否领取每日奖励

    }

    public class FundInfoSVo
    {


        /// <summary>
        /// Ids whose fund rewards are already claimed; a claimed id is taken to be one present in
        /// this list.
        /// </summary>
        public List<int> hasGetList = new List<int>();


        public bool isBuyFund;//是否购买该基金



        /// <summary>
        /// Server-wide purchase count, kept apart from the per-player claimed lists around it.
        /// </summary>
        public int tatolBuyNum;//全服购买数量



        public List<int> hasGetPersonList = new List<int>();
    }
    public class GetSerFundRewardSVo : CommonResult
    {

        /// <summary>
        /// Claimed server-wide fund ids returned after a claim; readers replace their copy with
        /// this list rather than merging.
        /// </summary>
        public List<int> hasGetSerList = new List<int>();


    }
    public class ExchangeInfoSVo
    {
        /// <summary>
        /// The current exchange entries, each with an id and the number of exchanges left.
        /// </summary>
        public List<ExchangeVo> exchanges = new List<ExchangeVo>();

        public int refeshNum;//已刷新次数
    }

    public class RefreshExchangeSVo : CommonResult
    {
        public int refeshNum;//已刷新次数
        public List<ExchangeVo> exchanges = new List<ExchangeVo>();
    }

    public class ExchangeSVo : CommonResult
    {
        public int exchangeId;//兑换id
        public int exchangeNums;//剩余兑换次数
    }


    public class GetChargeRewardSVo : CommonResult
    {
        public int finishChargeNum;
    }
    public class GetChargeRewardCVo
    {
        public int chargeId;
    }
    public class GetPerFundRewardSVo : CommonResult
    {
        public List<int> hasGetList = new List<int>();


    }

    public class GetCumulativeRewardCVo
    {
        public int curmulativeChargeId;
    }
    public class GetPerFundRewardCVo
    {
        public int perFundId;
    }
    public class GetSerFundRewardCVo : CommonResult
    {

        public int serFundId;
    }
    public class ExchangeCVo
    {
        public int exchangeId;//兑换id
    }
}
/// <summary>
/// Sign-in state for the current month; the three flags are separate booleans, not a list, so each
/// milestone is read by field name.
/// </summary>
public class UIQiandaoSVo
{
    public int currQiandaoId;//当前签到id
    public int currLeijiQiandaoId;//当前累计签到类型


    public int totalNum;//月总签到天数

    public bool firstIsRevive;
    public bool twoIsRevive;
    public bool threeIsRevive;
}
