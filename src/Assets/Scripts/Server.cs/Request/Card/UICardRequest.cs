/// <summary>
/// Sends card requests to the server. Each method shows the UIWaiting indicator, fills a CardNetVo
/// request object from its arguments, and sends it through GameSocket on the Card module with its
/// ENetCard command. Nothing is returned, because results arrive later as separate server replies.
/// The crystal and food requests pass an extra true to SendMessage.
/// </summary>
public class UICardRequest
{
	/// <summary>
	///拿卡牌列表 
	/// </summary>
	public static void RequestCardList()
	{
		UIWaiting.Show ();
		// The card list request has no body, so null is sent as the payload.
		GameSocket.SendMessage(ENetModule.Card,	(int)ENetCard.CARD_LIST,null);
	}

	/// <summary>
	/// 升星
	/// </summary>
	/// <param name="cardId"></param>
    public static void AddStarCard(long cardId)
    {
		UIWaiting.Show ();
         CardNetVo.AddStarCardCVo cvo = new CardNetVo.AddStarCardCVo();
         cvo.card = cardId;
         GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.ADD_STAR_CARD, cvo);
    }

	/// <summary>
	/// 进阶
	/// </summary>
	/// <param name="cardId"></param>
    public static void AdvanceCard(long cardId)
    {
		UIWaiting.Show ();
        CardNetVo.AdvanceCardCVo cvo = new CardNetVo.AdvanceCardCVo();
        cvo.card = cardId;
        GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.ADVANCE_CARD, cvo);
    }

	/// <summary>
	/// 送他回老家
	/// </summary>
	/// <param name="cardId"></param>
    public static void DeleteCard(long cardId)
    {
		UIWaiting.Show ();
        CardNetVo.DeleteCardCVo cvo = new CardNetVo.DeleteCardCVo();
        cvo.card = cardId;
        GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.Delete_CARD, cvo);
    }

	/// <summary>
	/// 转职
	/// </summary>
	/// <param name="transferId"></param>
    public static void TransferCard(int transferId)
    {
		UIWaiting.Show ();
        CardNetVo.TransferCardCVo cvo = new CardNetVo.TransferCardCVo();
        cvo.transferId = transferId;
        GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.TRANSFER_CARD, cvo);
    }

	/// <summary>
	/// 升级
	/// </summary>
	/// <param name="cardId"></param>
	/// <param name="item"></param>
	/// <param name="num"></param>
	public static void UpgradeCard(long cardId , int item ,int num)
    {
		UIWaiting.Show ();
        CardNetVo.UpgradeCardCVo cvo = new CardNetVo.UpgradeCardCVo() {
            card = cardId,
            item = item,
            number = num
        };
        GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.UPGRADE_CARD, cvo);
    }

	/// <summary>
	/// 技能升级
	/// </summary>
	/// <param name="cardID"></param>
	/// <param name="skillID"></param>
	public static void SkillLevelUp(long cardID,int skillID){
		UIWaiting.Show ();
		CardNetVo.CardSkillUpCVo cvo = new CardNetVo.CardSkillUpCVo ();
		cvo.cardId = cardID;
		// The skill id goes in the request's skillType field, both here and in SkillAdvanced.
		cvo.skillType = skillID;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.SKILL_UP, cvo);
	}

	/// <summary>
	/// 技能进阶
	/// </summary>
	/// <param name="cardID"></param>
	/// <param name="skillID"></param>
	public static void SkillAdvanced(long cardID,int skillID){
		UIWaiting.Show ();
		CardNetVo.CardSkillAdvanceCVo cvo = new CardNetVo.CardSkillAdvanceCVo ();
		cvo.cardId = cardID;
		cvo.skillType = skillID;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.SKILL_ADVANCE, cvo);
	}

	/// <summary>
	/// 合成卡牌
	/// </summary>
	/// <param name="itemID"></param>
	public static void CompoundCard(int itemID)
	{
		UIWaiting.Show ();
		CardNetVo.CardCompoundCVo cvo = new CardNetVo.CardCompoundCVo ();
		cvo.itemId = itemID;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.COMPOSE, cvo);
	}

	/// <summary>
	/// 购买技能点
	/// </summary>
	public static void BuySkillPoint()
	{
		UIWaiting.Show ();
		// The purchase is logged through TDGAUtil with 1 and the WorldRule.card_buy_skill_point
		// value. It is logged as soon as the request is sent, not when the server replies.
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.BUY_SKILL_POINT, null);
		TDGAUtil.OnPurchase ("购买技能点", 1, WorldRule.card_buy_skill_point);
	}


	/// <summary>
	/// 装载水晶
	/// </summary>
	/// <param name="cardId"></param>
	/// <param name="area"></param>
	/// <param name="grid"></param>
	public static void UpCrystal (long cardId ,int area ,int grid ,int itemId) 
	{
		UIWaiting.Show ();
		CardNetVo.UpCrystalDataCVo cvo = new CardNetVo.UpCrystalDataCVo ();
		cvo.cardId = cardId;
		cvo.area = area;
		cvo.grid = grid;
		cvo.itemId = itemId;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.UP_CRYSTAL, cvo,true);
	}

	/// <summary>
	/// 卸载一个水晶
	/// </summary>
	/// <param name="cardId"></param>
	/// <param name="area"></param>
	/// <param name="grid"></param>
	public static void DownCrystal (long cardId, int area,int grid)
	{
		UIWaiting.Show ();
		CardNetVo.DownCrystalDataCVo cvo = new CardNetVo.DownCrystalDataCVo ();
		cvo.cardId = cardId;
		cvo.area = area;
		cvo.grid = grid;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.DOWN_CRYSTAL, cvo,true);
	}

	/// <summary>
	/// Sends the item id and the card id. Being internal, it can only be called from within the
	/// same assembly.
	/// </summary>
	internal static void EatFood (int itemid, long cardid)
	{
		UIWaiting.Show ();
		CardNetVo.EatFoodCVo cvo = new CardNetVo.EatFoodCVo ();
		cvo.cardId = cardid;
		cvo.itemId = itemid;
		GameSocket.SendMessage(ENetModule.Card, (int)ENetCard.EAT_FOOD, cvo,true);
	}

}
