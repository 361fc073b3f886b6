public class BuyCountCfg : ICfg
{
	public int id;

	/// <summary>
	/// 购买炸弹
	/// </summary>
	public int buyBomb;

	/// <summary>
	/// 购买体力
	/// </summary>
	public int buyPow;

	/// <summary>
	/// 刷新商店
	/// </summary>
	public int refreshShop;

	/// <summary>
	/// 兑换
	/// </summary>
	public int exchange;

	/// <summary>
	/// 购买金币
	/// </summary>
	public int buyGold;

	/// <summary>
	/// 重置重修次数
	/// </summary>
	public int resetCost;
	/// <summary>
	/// 购买器械
	/// </summary>
	public int buyGadget;
	/// <summary>
	/// 购买运送车突破次数
	/// </summary>
	public int buyConvoy;

	/// <summary>
	/// 购买普通副本重置次数
	/// </summary>
	public int buyCopy;

	/// <summary>
	/// 购买活动副本重置次数
	/// </summary>
	public int buyCopyActivity;

	/// <summary>
	/// 购买副本抵用券
	/// </summary>
	public int buyFubenCoupon;

	/// <summary>
	/// 购买副本挑战次数
	/// </summary>
	public int battleCounts;

	#region ICfg members

	public string GetKey()
	{
		return id.ToString();
	}

	public void Init()
	{

	}

	#endregion
}

// 配置表(BuyCount)
public class BuyCountCfgHelper : BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>
{
	public BuyCountCfgHelper()
	{
		AnalysisConfig(ConfigRule.BuyCount);
	}

	/// <summary>
	/// Keys at or below 0 log an error and return the first row. Keys at or past the row count
	/// return the last row, so purchase counts beyond the table reuse the final price.
	/// </summary>
	public override BuyCountCfg GetCfg(int key)
	{
		if (key <= 0)
		{
			OutLog.LogError("--------error- Buy Count Key is 0.");
			return cfgList[0];
		}
		if (key >= cfgList.Count)
		{
			return cfgList.GetLast();
		}
		return base.GetCfg(key);
	}

	/// <summary>
	/// 距离下次增加vip购买次数时还能购买多少次
	/// </summary>
	internal int BuyGoldToNextCount(int CurCount)
	{
		// If the next purchase already costs the last row's price, no higher tier remains and
		// int.MaxValue is returned. Otherwise idx is the last row at the same price; for example
		// idx 4 and CurCount 2 give 3.
		BuyCountCfg cfg = GetCfg(CurCount + 1);
		if (cfg.buyGold == cfgList.GetLast().buyGold)
		{   //vip 最大级，没有下个级别次数了
			return int.MaxValue;
		}
		int idx = cfgList.FindLastIndex(a => a.buyGold == cfg.buyGold);
		return (idx - CurCount + 1);
	}
}
