/*
 * Dispatches account replies from the server by command. A successful login stores the account. If
 * no role came back, it then asks for role creation; otherwise it stores the player and continues
 * through GameInitRequest.AccountSuccess. Any failure shows the result tip and stops. LOGIN_OUT
 * forces a logout. A successful question bind clears unbindQuestion, closes the question panel and
 * posts Bind_Mibao_Success. The waiting overlay is hidden for every reply unless initial loading
 * is in progress.
 */
using UIFramework;

public class UIAccountReception : NetBaseReception<UIAccountReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }

        switch ((EAccountCmd)mCmd)
        {
            case EAccountCmd.LOGIN:
                UILoginAccountSVo loginSVo = Util.ToObject<UILoginAccountSVo>(json);
                if (loginSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(loginSVo.result);
                    return;
                }
                // The account is stored before the role check, so the role-creation path also has
                // the account data.
                PureSingleton<PlayerData>.instance.SetAccountVo(loginSVo);
                if (loginSVo.playerBaseSVo == null)
                {
                    UIRoleRequest.CreateRole();
                    return;
                }
                PureSingleton<PlayerData>.instance.SetPlayerBaseVo(loginSVo.playerBaseSVo);
                GameInitRequest.AccountSuccess();
                break;
            case EAccountCmd.SET_LANGUAGE:
                break;
            case EAccountCmd.LOGIN_OUT:
                UILoginMgr.CompelLogout();
                break;
            case EAccountCmd.BIND_QUESTION:
                CommonResult questionSVo = Util.ToObject<CommonResult>(json);
                if (questionSVo.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(questionSVo.result);
                    return;
                }
                PlayerData.accountVo.unbindQuestion = false;
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.AccountQuestion);
                MessageCenter.PostMessage(EMessage.Bind_Mibao_Success);
                break;
        }
    }
}
