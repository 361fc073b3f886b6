/*
 * Static helpers for the shop's gold purchase, derived from the player's daily purchase count:
 * buys left, cost and gold of the next buy, and crit text.
 */
using UnityEngine;

public class UIBuyCoinUtil
{
	public static string GetBuyNum()
	{
		PlayerVo playerVo = PlayerData.playerVo;
		return TextUtil.GetProgressText(playerVo.CurVipCfg.buy_gold_everyday - playerVo.buyGoldCount, playerVo.CurVipCfg.buy_gold_everyday, false);
	}

	public static int BuyCost()
	{
		PlayerVo playerVo = PlayerData.playerVo;
		BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(playerVo.buyGoldCount + 1);
		return cfg.buyGold;
	}

	internal static int BuyWillGet()
	{
		PlayerVo playerVo = PlayerData.playerVo;
		// Reward grows linearly with purchases made, e.g. the third buy (count 2) yields
		// buy_gold_base + 2 * buy_gold_by.
		return WorldRule.buy_gold_base + WorldRule.buy_gold_by * playerVo.buyGoldCount;
	}

	internal static string GetCrits(int crits)
	{
		// Multipliers 0 and 1 produce no crit text.
		if (crits == 0 || crits == 1)
		{
			return string.Empty;
		}
		CritChanceSettingCfg cfg = BaseCfgHelper<CritChanceSettingCfgHelper, CritChanceSettingCfg>.instance.GetCfg(crits);
		return Language.text("ui_shop_goldCrits", cfg.color, cfg.multiple);
	}
}
