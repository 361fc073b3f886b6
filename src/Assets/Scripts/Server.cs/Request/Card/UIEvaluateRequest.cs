/*
 * Sends evaluation requests on the EVALUATE module after showing the waiting indicator.
 * UIEvaluateReception handles the replies, reading baseId and indexId back from these sent
 * objects.
 */
using UnityEngine;

public class UIEvaluateRequest
{
	public static void GetEvaluateInfo(int id,int page){
		UIWaiting.Show ();
		UIEvaluateNetVo.GetEvaluateInfoCVo cvo = new UIEvaluateNetVo.GetEvaluateInfoCVo ();
		cvo.baseId = id;
		cvo.page = page;
		GameSocket.SendMessage(ENetModule.EVALUATE, (int)EvaluateCmd.GET_EVALUATE_INFO, cvo);
	}

	public static void EvaluateCard(int id,string value){
		UIWaiting.Show ();
		UIEvaluateNetVo.EvaluateCardCvo cvo = new UIEvaluateNetVo.EvaluateCardCvo ();
		cvo.baseId = id;
		cvo.content = value;
		// Posting and liking pass true as SendMessage's extra argument; page fetches do not.
		GameSocket.SendMessage (ENetModule.EVALUATE, (int)EvaluateCmd.EVALUATE_CARD, cvo, true);
	}

	public static void OnlikeEvaluate(long id,int cardId,int index){
		UIWaiting.Show ();
		UIEvaluateNetVo.OnlikeEvaluateCvo cvo = new UIEvaluateNetVo.OnlikeEvaluateCvo ();
		cvo.playerId = id;
		cvo.baseId = cardId;
		cvo.indexId = index;
		GameSocket.SendMessage (ENetModule.EVALUATE, (int)EvaluateCmd.LIKE_EVALUATE, cvo, true);
	}
}
