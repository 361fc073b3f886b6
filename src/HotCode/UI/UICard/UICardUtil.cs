/*
 * Shared card helpers turn element and career enums into sprite names or localized names, build an
 * evolution condition line, and form background sprite names. The icon and name mappers are plain
 * switches, and None and any value not listed fall back to string.Empty. GetCondition reads the
 * card config and the player's own card to decide whether to add a red colour tag.
 */
using System;

/// <summary>
/// 卡牌共用处理函数类
/// </summary>
public class CardUtil
{
	/// <summary>
	/// 获取元素图标
	/// </summary>
	public static string GetElementIcon(EElementType type)
	{
		switch (type)
		{
			case EElementType.None:
				return string.Empty;
			case EElementType.Water:
				return "卡牌-水晶-水";
			case EElementType.Fire:
				return "卡牌-水晶-火";
			case EElementType.Wood:
				return "卡牌-水晶-木";
			case EElementType.Thunder:
				return "卡牌-水晶-雷";
			case EElementType.Light:
				return "卡牌-水晶-光";
			case EElementType.Dark:
				return "卡牌-水晶-暗";
		}
		return string.Empty;
	}
	/// <summary>
	/// 获取战斗系元素图标
	/// </summary>
	public static string GetBattleElementIcon(EElementType type)
	{
		switch (type)
		{
			case EElementType.None:
				return string.Empty;
			case EElementType.Water:
				return "卡片信息-属性底框-水";
			case EElementType.Fire:
				return "卡片信息-属性底框-火";
			case EElementType.Wood:
				return "卡片信息-属性底框-木";
			case EElementType.Thunder:
				return "卡片信息-属性底框-雷";
			case EElementType.Light:
				return "卡片信息-属性底框-光";
			case EElementType.Dark:
				return "卡片信息-属性底框-暗";
		}
		return string.Empty;
	}
	/// <summary>
	/// 获取卡牌类型图标获取
	/// </summary>
	public static string GetCareerIcon(ECareerType type)
	{
		switch (type)
		{
			case ECareerType.None:
				return string.Empty;
			case ECareerType.Sword:
				return "图标-剑";
			case ECareerType.Shield:
				return "图标-盾";
			case ECareerType.Cane:
				return "图标-魔杖";
			case ECareerType.Arch:
				return "图标-弓箭";
			case ECareerType.Assist:
				return "图标-治疗";
			case ECareerType.Pet:
				return "图标-魔物";
		}
		return string.Empty;
	}
	/// <summary>
	/// 获取战斗系卡牌类型图标获取
	/// </summary>
	public static string GetBattleCareerIcon(ECareerType type)
	{
		switch (type)
		{
			case ECareerType.None:
				return string.Empty;
			case ECareerType.Sword:
				return "卡片信息-职业-剑";
			case ECareerType.Shield:
				return "卡片信息-职业-盾";
			case ECareerType.Cane:
				return "卡片信息-职业-杖";
			case ECareerType.Arch:
				return "卡片信息-职业-箭";
			case ECareerType.Assist:
				return "卡片信息-职业-治疗";
			case ECareerType.Pet:
				return "卡片信息-职业-魔物";
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取条件
	/// </summary>
	public static string GetCondition(int cardId, int needStar)
	{
		// The colour tag is put in front of the text so that an unmet condition shows red.
		string redColour = "[ff0000]";
		// A cardId of 0 selects the money text: it turns red when gold is below needStar, so here
		// needStar is compared with gold.
		if (cardId == 0)
		{
			return PlayerData.playerVo.gold < needStar ? redColour + Language.text("ui_card_EvolutionCondition_money") : Language.text("ui_card_EvolutionCondition_money");
		}
				
		// cardCfg is used without a null check, so cardId must exist in the config.
		CardCfg cardCfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardId);
		CardVo cardVo = PureSingleton<UICardDataMgr>.instance.GetCardByCfgID(cardId);

		String strResult;
		// Pet cards use the monster text and all other careers use the hero text; both get name,
		// needStar and stageName in that order.
		if (cardCfg.career == ECareerType.Pet)
		{
			strResult = Language.text("ui_card_EvolutionCondition_monster", cardCfg.name, needStar, cardCfg.stageName);
		}
		else
		{
			strResult = Language.text("ui_card_EvolutionCondition_hero", cardCfg.name, needStar, cardCfg.stageName);
		}	

		// The text is red when the player lacks the card or its star is below needStar; for
		// example, needStar 3 with a 2-star card gives red, while 3 stars or more gives plain
		// text.
		return Language.text(cardVo == null || cardVo.star < needStar ? redColour + strResult : strResult);
	}

	/// <summary>
	/// 返回职业名
	/// </summary>
	public static string GetECareerName(ECareerType type)
	{
		// Names come from Language.text keys, so they follow the current language.
		switch (type)
		{
			case ECareerType.Sword:
				return Language.text("ui_sword");
			case ECareerType.Shield:
				return Language.text("ui_shield");
			case ECareerType.Cane:
				return Language.text("ui_cane");
			case ECareerType.Arch:
				return Language.text("ui_arch");
			case ECareerType.Assist:
				return Language.text("ui_assist");
			case ECareerType.Pet:
				return Language.text("ui_pet");
			case ECareerType.None:
				break;
		}
		return string.Empty;
	}
	/// <summary>
	/// 返回元素名
	/// </summary>
	public static string GetElementName(EElementType type)
	{
		switch (type)
		{
			case EElementType.Water:
				return Language.text("ui_Water");
			case EElementType.Fire:
				return Language.text("ui_Fire");
			case EElementType.Wood:
				return Language.text("ui_Wood");
			case EElementType.Thunder:
				return Language.text("ui_Thunder");
			case EElementType.Dark:
				return Language.text("ui_Dark");
			case EElementType.Light:
				return Language.text("ui_Light");
			case EElementType.None:
				break;
		}
		return string.Empty;
	}

	/// <summary>
	/// 获取背景名
	/// </summary>
	internal static string GetBackground(int cardMinType)
	{
		// The type number is appended directly, so 3 gives the base name followed by 3.
		return "卡牌底框" + cardMinType;
	}
}
