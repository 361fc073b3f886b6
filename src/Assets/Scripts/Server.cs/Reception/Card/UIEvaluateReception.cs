/*
 * Handles server replies for card evaluations and updates the shared UIEvaluateDataMgr singleton.
 * When an evaluation is posted, a fresh page 1 fetch goes out through UIEvaluateRequest, and the
 * reply to that fetch replaces the stored evaluation info. A like updates counts in place and
 * posts Card_Add_Page so the view redraws.
 */
using UnityEngine;

public class UIEvaluateReception : NetBaseReception<UIEvaluateReception>, INetReception
{
	public void ProcessNetMessage (int mCmd, string json, string clientJson)
	{
		EvaluateCmd cmd = (EvaluateCmd)mCmd;
		// The waiting indicator is hidden only outside the initial request phase and only for
		// command numbers below ECmdLoginRegStart.
		if (!GameInitRequest.isInitRequest && mCmd < (int)BaseCmd.ECmdLoginRegStart)
			UIWaiting.Hide ();
		switch (cmd) {
		case EvaluateCmd.GET_EVALUATE_INFO:
			UIEvaluateNetVo.GetEvaluateInfoSVo gvo = Util.ToObject<UIEvaluateNetVo.GetEvaluateInfoSVo> (json);
			if (gvo.result != 0) {
				NetResultCode.TipResult (gvo.result);
				PureSingleton<UIEvaluateDataMgr>.instance.isKeepRequest = false;
				return;
			}
			PureSingleton<UIEvaluateDataMgr>.instance.isKeepRequest = true;
			PureSingleton<UIEvaluateDataMgr>.instance.GetEvaluateInfo (gvo);
			break;
		case EvaluateCmd.EVALUATE_CARD:
			CommonResult svo = Util.ToObject<CommonResult> (json);
			if (svo.result != 0) {
				NetResultCode.TipResult (svo.result);
				return;
			}
			// The reply holds only a result code, so the card's baseId is read back from
			// clientJson, which is the request that was sent.
			UIEvaluateNetVo.EvaluateCardCvo cvo = Util.ToObject<UIEvaluateNetVo.EvaluateCardCvo> (clientJson);
			CardVo cardvo = PureSingleton<UICardDataMgr>.instance.cardAllList.Find( a => a.baseId == cvo.baseId);
			if (cardvo == null)
			{
				OutLog.Log("CardVo Is Null,The BaseId is" + cvo.baseId);
				return;
			}
			cardvo.isEvaluate = true;
			// Setting page back to 1 makes UIEvaluateDataMgr.GetEvaluateInfo replace the stored
			// list and open the view, instead of appending.
			PureSingleton<UIEvaluateDataMgr>.instance.page = 1;
			PureSingleton<UIEvaluateDataMgr>.instance.isKeepRequest = true;
			UIEvaluateRequest.GetEvaluateInfo (cvo.baseId,PureSingleton<UIEvaluateDataMgr>.instance.page);
			break;
		case EvaluateCmd.LIKE_EVALUATE:
			CommonResult savo = Util.ToObject<CommonResult> (json);
			if (savo.result != 0) {
				NetResultCode.TipResult (savo.result);
				return;
			}
			UIEvaluateNetVo.OnlikeEvaluateCvo lcvo = Util.ToObject<UIEvaluateNetVo.OnlikeEvaluateCvo> (clientJson);
			if (PureSingleton<UIEvaluateDataMgr>.instance.isTopThree) {
                PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.topThreeIndex.Add(lcvo.indexId);
				PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.topThreeList.Find(a => a.indexId == lcvo.indexId).likeNumber++;
			}
			PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.linedIndexList.Add(lcvo.indexId);
			// An entry missing from the loaded evaluateList is still recorded as liked, and the
			// view still refreshes.
			if (PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.evaluateList.Find(a => a.indexId == lcvo.indexId) == null) {
				MessageCenter.PostMessage(EMessage.Card_Add_Page);
				return;
			}
			PureSingleton<UIEvaluateDataMgr>.instance.EvaluateInfo.evaluateList.Find (a => a.indexId == lcvo.indexId).likeNumber++;
			MessageCenter.PostMessage(EMessage.Card_Add_Page);
			break;
		default:
			break;
		}
	}
}
