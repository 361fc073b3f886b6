/// <summary>
/// Handles replies for the sign-in module. Each case deserializes the JSON into that command's
/// reply type. Where the reply has a result code, a failure shows a tip and returns before any
/// state or event changes. Successful replies write UISignDataMgr, show a dialog and post
/// MessageCenter events that UIWelfareLogic and the red-point checks listen to. During initial
/// loading, the info and status replies also report back to GameInitRequest.ReceptionData.
/// </summary>
public class UISignReception : NetBaseReception<UISignReception>, INetReception
{
    
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay stays up while initial requests or data loading are running.
        // Commands at or above ECmdLoginRegStart never hide it here.
        if(!GameInitRequest.isInitRequest&&!GameInitRequest.isGettingData&&mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }
        switch ((QiandaoCmd)mCmd)
        {
            case QiandaoCmd.QIANDAO:
                QiandaoNetVo.QiandaoSVo vo = Util.ToObject<QiandaoNetVo.QiandaoSVo>(json);
                if (vo.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo.result);
                    return;
                }
                // totalSign is taken from the server's count, not incremented locally, before
                // Sign_Success triggers the revive-flag update and redraw.
                PureSingleton<UISignDataMgr>.instance.totalSign = vo.totalNum;
                UIDialog.Show("ui_welfare_SignSuccess");
                MessageCenter.PostMessage(EMessage.Sign_Success);
                MessageCenter.PostMessage(EMessage.RedPoint_Sign_Check);
                break;

            case QiandaoCmd.BUQIAN:
                QiandaoNetVo.BuQianSVo vo1 = Util.ToObject<QiandaoNetVo.BuQianSVo>(json);
                if (vo1.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }
                
			 PureSingleton<UISignDataMgr>.instance.totalSign = vo1.totalNum;
                UIDialog.Show("ui_welfare_BackSignSuccess");
                MessageCenter.PostMessage(EMessage.Sign_BackSign_Success);
                // Records the make-up sign purchase at the diamond_buqian price through TDGAUtil,
                // and only after the server reports success.
                TDGAUtil.OnPurchase("签到补签", 1,WorldRule.diamond_buqian);
                break;

            case QiandaoCmd.QIANDAO_INFO:
                UIQiandaoSVo vo2 = Util.ToObject<UIQiandaoSVo>(json);
                // Info replies have no result check. The data is stored first so that the refresh
                // and red-point check below read the new values.
                PureSingleton<UISignDataMgr>.instance.SetSignData(vo2);

                // During the initial request phase, the welfare entry check and the Sign_Refresh
                // post are skipped. The red-point check below still runs.
                if (!GameInitRequest.isInitRequest)
                {
			                PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                    MessageCenter.PostMessage(EMessage.Sign_Refresh);
                }
                if (GameInitRequest.isGettingData)
                {
                    GameInitRequest.ReceptionData();
                }
                 MessageCenter.PostMessage(EMessage.RedPoint_Sign_Check);
                break;
            case QiandaoCmd.GET_LEIJI_REWARD:
                QiandaoNetVo.GetQiandaoRewardSVo vo3 = Util.ToObject<QiandaoNetVo.GetQiandaoRewardSVo>(json);
                if (vo3.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo3.result);
                    return;
                }
                UIDialog.Show("ui_welfare_GetSignTotalReward");
                MessageCenter.PostMessage(EMessage.Sign_GetTotalReward);
                break;
            case QiandaoCmd.FRIST_CHARGE_STATUS:
                QiandaoNetVo.GetFristChargeStatus vo5 = Util.ToObject<QiandaoNetVo.GetFristChargeStatus>(json);
                // The server status is stored as given. A value of 2 is what UIVipPanel and
                // UIWelfareLogic treat as reward claimed.
                PureSingleton<UISignDataMgr>.instance.FirstChargeStatus = vo5.status;
                MessageCenter.PostMessage(EMessage.RedPoint_FirstTopup_Check);
                PureSingleton<UIMainCityUtil>.instance.CheckEnterWelfare();
                if (GameInitRequest.isGettingData)
                {
                    GameInitRequest.ReceptionData();
                }
                break;
            case QiandaoCmd.GET_FRIST_CHARGE_REWARD:
                QiandaoNetVo.GetFristChargeRewardSVo vo6 = Util.ToObject<QiandaoNetVo.GetFristChargeRewardSVo>(json);
                if (vo6.result != (int)EResultCode.scucess)
                {
                    NetResultCode.TipResult(vo6.result);
                    return;
                }
                // Asks the server for the new status. Meanwhile, FirstPopup_GetReward lets
                // UIWelfareLogic set status 2 locally before that reply arrives.
                UISignRequest.GetFirstChargeStatus();
                UIDialog.Show("ui_welfare_GetFirstReward");
                MessageCenter.PostMessage(EMessage.FirstPopup_GetReward);
                MessageCenter.PostMessage(EMessage.RedPoint_FirstTopup_Check);
                break;
        }
    }

}
