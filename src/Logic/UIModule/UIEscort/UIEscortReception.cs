/*
 * Dispatches replies of the convoy network module by command id, turning each JSON body into its
 * reply type and handing successful results to UIEscortDataMgr. That class updates state and posts
 * the messages the panels listen for. Every case follows one pattern: deserialize, show the
 * result-code tip and stop on anything but success, otherwise apply. The command values are shared
 * with UIEscortRequest, which sends the same ids.
 */
using System.Net.Sockets;

/// <summary>
/// The numeric values are the command ids on the wire; UIEscortRequest casts them to int when
/// sending.
/// </summary>
public enum UIEscortCmd{
	REFRESH=1,				// 刷新列表
	GADGET=2,				// 抢夺
	CONVOY_FINISH=3,		// 领取押送奖励
	BUG_GADGET_NUM=4,		// 购买抢夺次数
	CONVOY=5,				// 押送
	BUG_CONVOY_NUM=6,		// 购买押送次数
	GET_CONVOY_INFO=7,		// 获取押送信息
	CHOOSE_CAT_INFO=8,		// 选择车辆获取信息
	GET_CONVOY_RECORD=9		// 获取事件列表
}

public class UIEscortReception : NetBaseReception<UIEscortReception>, INetReception
{
	#region INetReception implementation

	public void ProcessNetMessage (int mCmd, string json, string clientJson)
	{
        // During the game-init sequence the waiting indicator is left untouched; otherwise every
        // reply, failed or not, hides the one shown when the request was sent.
        if (GameInitRequest.isInitRequest == false)
        {
            UIWaiting.Hide();
        }

		switch((UIEscortCmd)mCmd){
		case UIEscortCmd.REFRESH:
				UIEscortNetVo.RefreshSVo refreshVo= Util.ToObject<UIEscortNetVo.RefreshSVo>(json);
				// On failure the tip is shown and the method returns, so stored escort data stays
				// as it was.
				if(refreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(refreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnRefresh(refreshVo.refreshList);
				break;
		case UIEscortCmd.GADGET:	
				UIEscortNetVo.GadGetSVo gadRefreshVo= Util.ToObject<UIEscortNetVo.GadGetSVo>(json);
				if(gadRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(gadRefreshVo.result);
					return;
				}

				// The whole loot result is passed on, because OnLoot needs the win details, the
				// target id and the remaining loot count.
				PureSingleton<UIEscortDataMgr>.instance.OnLoot(gadRefreshVo);
				break;
		case UIEscortCmd.CONVOY_FINISH:
				UIEscortNetVo.ConvoyFinishSVo convoyRefreshVo= Util.ToObject<UIEscortNetVo.ConvoyFinishSVo>(json);
				if(convoyRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(convoyRefreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnGetReward(convoyRefreshVo.convoyId);
				break;
		case UIEscortCmd.BUG_GADGET_NUM:
				UIEscortNetVo.buyGadgetSVo buyGadgetRefreshVo= Util.ToObject<UIEscortNetVo.buyGadgetSVo>(json);
				if(buyGadgetRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(buyGadgetRefreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnBuyLoot(buyGadgetRefreshVo.gadgetNum);
				break;
		case UIEscortCmd.CONVOY:
				UIEscortNetVo.ConvoySVo convoyCRefreshVo= Util.ToObject<UIEscortNetVo.ConvoySVo>(json);
				if(convoyCRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(convoyCRefreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnConvoy(convoyCRefreshVo);
				break;
		case UIEscortCmd.BUG_CONVOY_NUM:
				UIEscortNetVo.buyConvoySVo buyConvoySRefreshVo= Util.ToObject<UIEscortNetVo.buyConvoySVo>(json);
				if(buyConvoySRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(buyConvoySRefreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnBuyConvoy(buyConvoySRefreshVo.convoyNum);
				break;
		case UIEscortCmd.GET_CONVOY_INFO:
				UIEscortNetVo.ConvoyInfoSVo convoyInfoSRefreshVo= Util.ToObject<UIEscortNetVo.ConvoyInfoSVo>(json);
				if(convoyInfoSRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(convoyInfoSRefreshVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.SetEscortData(convoyInfoSRefreshVo);
                // While the init request is running, storing the info is followed by
                // GameInitRequest.Reception so the init sequence can continue.
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
				break;
		case UIEscortCmd.CHOOSE_CAT_INFO:
				UIEscortNetVo.ChooseCatSVo chooseCatSRefreshVo= Util.ToObject<UIEscortNetVo.ChooseCatSVo>(json);
				if(chooseCatSRefreshVo.result != EResultCode.scucess){
					NetResultCode.TipResult(chooseCatSRefreshVo.result);
					return;
				}
				// The selected convoy's details open the loot panel through OnChooseOtherCar.
				PureSingleton<UIEscortDataMgr>.instance.OnChooseOtherCar(chooseCatSRefreshVo.convoyInfo);
				break;
		case UIEscortCmd.GET_CONVOY_RECORD:
				UIEscortNetVo.ConvoyRecordSVo getConvoyRecordSVo= Util.ToObject<UIEscortNetVo.ConvoyRecordSVo>(json);
				if(getConvoyRecordSVo.result != EResultCode.scucess){
					NetResultCode.TipResult(getConvoyRecordSVo.result);
					return;
				}
				PureSingleton<UIEscortDataMgr>.instance.OnEvent(getConvoyRecordSVo);
				break;
		// Unknown command ids are ignored.
		default:
                break;
		}
	}
	#endregion
    
}
