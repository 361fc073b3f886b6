/// <summary>
/// Routes card responses from the server to client state and UI messages. ProcessNetMessage casts
/// the command number to ECardCmd and reads json into the response type for that command. When the
/// result is not scucess, it shows a tip through NetResultCode and returns early. A successful
/// response updates the shared UICardDataMgr singleton, posts MessageCenter events, or both, and
/// the card panel logic classes subscribe to those events. For example, Card_SuperEvolution reaches
/// UICardEvolutionLogic and UICardLogic, and Card_EatFood_Finished reaches UICardTalentLogic. Any
/// command not listed falls through the switch and has no effect.
/// </summary>
public class UICardReception : NetBaseReception<UICardReception>, INetReception
{
	public void ProcessNetMessage(int mCmd, string json, string clientJson)
	{
		// The waiting indicator is hidden for every command except while
		// GameInitRequest.isInitRequest is set; during that phase it stays up.
		if (!GameInitRequest.isInitRequest)
		{
			UIWaiting.Hide();
		}

		switch ((ECardCmd)mCmd)
		{
			case ECardCmd.GET_CARD://获取卡牌信息
				OutLog.Log("CardData:", json);
				CardNetVo.CardListSVo cardCfgList = Util.ToObject<CardNetVo.CardListSVo>(json);
				if (cardCfgList.result != EResultCode.scucess)
				{
					NetResultCode.TipResult(cardCfgList.result);
					return;
				}
				// The list is stored before GameInitRequest.Reception is called, and when the
				// result fails neither of these happens.
				PureSingleton<UICardDataMgr>.instance.SetCardData(cardCfgList.cardList);
				GameInitRequest.Reception();
				break;

			case ECardCmd.ADD_CARD://新卡牌
				{
					// No result field is checked for a new card; the parsed payload goes straight
					// to AddCard.
					CardVo cardVo = Util.ToObject<CardVo>(json);
					PureSingleton<UICardDataMgr>.instance.AddCard(cardVo);
				}
				break;

			case ECardCmd.ADD_STAR_CARD://卡牌升星
				{
					CardNetVo.AddStarCardSVo addStarSVo = Util.ToObject<CardNetVo.AddStarCardSVo>(json);
					if(addStarSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(addStarSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.ChangeCard(addStarSVo.cardSVo,false);
					MessageCenter.PostMessage(EMessage.Card_UpStar);
				}
				break;

			case ECardCmd.ADVANCE_CARD://卡牌进阶
				{
					CardNetVo.AdvanceCardSVo advanceCardSVo = Util.ToObject<CardNetVo.AdvanceCardSVo>(json);

					if (advanceCardSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(advanceCardSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.ChangeCard(advanceCardSVo.cardSVo,false);
					MessageCenter.PostMessage(EMessage.Card_Evolution);

				}
				break;

			case ECardCmd.CARD_TRANSFER://卡牌超进化
				{
					CardNetVo.TransferCardSVo  transferCardSVo = Util.ToObject<CardNetVo.TransferCardSVo>(json);

					// This response is checked through its error field, not result.
					if (transferCardSVo.error != EResultCode.scucess)
					{
						NetResultCode.TipResult(transferCardSVo.error);
						return;
					}
					//超进化只需返回判断是否成功 不需要刷新数据 重新打开界面即可
					MessageCenter.PostMessage(EMessage.Card_SuperEvolution);
				}
				break;
			case ECardCmd.DELETE_CARD://卡牌删除
				{
					CardNetVo.DeleteCardSVo deleteCardSVo = Util.ToObject<CardNetVo.DeleteCardSVo>(json);

					if (deleteCardSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(deleteCardSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.RemoveCard(deleteCardSVo.card);
				}
				break;
			case ECardCmd.UPGRADE_CARD://卡牌升级
				{
					CardNetVo.UpgradeCardSVo upgradeCardSVo = Util.ToObject<CardNetVo.UpgradeCardSVo>(json);
					// Card_Change is posted before the result check, so its listeners run even
					// when the upgrade failed; the data change and both red-point checks happen
					// only on success.
					MessageCenter.PostMessage(EMessage.Card_Change);
					if (upgradeCardSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(upgradeCardSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.ChangeCard(upgradeCardSVo.cardSVo, true);
					MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
					MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
				}
				break;

			case ECardCmd.SKILL_UPGRADE://技能升级
				{
					CardNetVo.CardSkillUpSVo skillUpSVo = Util.ToObject<CardNetVo.CardSkillUpSVo>(json);
					if (skillUpSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(skillUpSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.ChangeCard(skillUpSVo.cardSVo, true);
					MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
				}
				break;
			case ECardCmd.SKILL_ADANCE://技能进阶
				{
					CardNetVo.CardSkillAdvanceSVo skillUpSVo = Util.ToObject<CardNetVo.CardSkillAdvanceSVo>(json);
					if (skillUpSVo.result != EResultCode.scucess)
					{
						NetResultCode.TipResult(skillUpSVo.result);
						return;
					}
					PureSingleton<UICardDataMgr>.instance.ChangeCard(skillUpSVo.cardSVo,true);
				}
				break;
			case ECardCmd.SYN_CARDINFO://同步卡牌信息
				// No result is checked here; each entry in cardSVos is passed to ChangeCard with
				// true, in list order.
				CardNetVo.SynCardInfoSVo synCardInfoSVo = Util.ToObject<CardNetVo.SynCardInfoSVo>(json);
				synCardInfoSVo.cardSVos.ForEach(a =>
				{
					PureSingleton<UICardDataMgr>.instance.ChangeCard(a, true);
				});
				break;
			// This command and the two crystal commands below only report failures; a success
			// changes no data and posts no message here.
			case ECardCmd.BUY_SKILL_POINT:
				CommonResult buyResult = Util.ToObject<CommonResult>(json);
				if (buyResult.result != EResultCode.scucess)
				{
					NetResultCode.TipResult(buyResult.result);
					return;
				}
				break;
			case ECardCmd.UP_CRSTALDATA:
				CommonResult upResult = Util.ToObject<CommonResult>(json);
				if (upResult.result != EResultCode.scucess)
				{
					NetResultCode.TipResult(upResult.result);
					return;
				}
				break;
			case ECardCmd.DOWN_CRSTALDATA:
				CommonResult downResult = Util.ToObject<CommonResult>(json);
				if (downResult.result != EResultCode.scucess)
				{
					NetResultCode.TipResult(downResult.result);
					return;
				}
				break;
			//使用物品添加经验
			case ECardCmd.EAT_FOOD:
				CardNetVo.EatFoodSVo eatFoodsVo = Util.ToObject<CardNetVo.EatFoodSVo>(json);
				if (eatFoodsVo.result != EResultCode.scucess)
				{
					NetResultCode.TipResult(eatFoodsVo.result);
					return;
				}
				// The item id is parsed from clientJson as EatFoodCVo, not from the server json;
				// effect and itemId are then posted as the two int arguments that
				// UICardTalentLogic hands to panel.EatFeel.
				CardNetVo.EatFoodCVo eatFoodCVo =  Util.ToObject<CardNetVo.EatFoodCVo>(clientJson);
				MessageCenter.PostMessage(EMessage.Card_EatFood_Finished, eatFoodsVo.effect,eatFoodCVo.itemId);
				break;
		}
	}

}
