/*
 * Handles replies from the bless module. Unless initial data loading is running or the command
 * number is above 9999, it first hides the waiting indicator that UIBlessRequest showed. An altar
 * info reply is handed to UIBlessDataMgr. A successful upgrade or exchange closes its popup and
 * asks again for the altar list of the stored element type.
 */
using UIFramework;
using UnityEngine;

public class UIBlessReception : NetBaseReception<UIBlessReception>, INetReception
{
    public UIBlessReception() : base() {
    }

    public void ProcessNetMessage(int mCmd, string json, string clientJson) {
        if (GameInitRequest.isInitRequest || GameInitRequest.isGettingData || mCmd > 9999) { } else {
            UIWaiting.Hide();
        }
        switch ((BlessCmd)mCmd) {
            case BlessCmd.BLESS_ALTAR_INFO: {//主祭坛信息
                    var vo = Util.ToObject<UIBlessNetVo.BlessAltarInfoSVo>(json);
                    PureSingleton<UIBlessDataMgr>.instance.GetBlessAltar(vo);
                } break;
            case BlessCmd.UPGRADE_ALTAR: { //升级祭坛
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    // On failure the error is shown as a tip, and the popup is not closed here.
                    if (result.result != EResultCode.scucess) {
                        NetResultCode.TipResult(result.result);
                        break;
                    }
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Bless_LevelUp);
                    // Reuses the stored type, so the refreshed list is for the same element that
                    // was last requested.
                    UIBlessRequest.GetBlessAltarInfo(PureSingleton<UIBlessDataMgr>.instance.type);
                } break;
            case BlessCmd.EXCHANGE_FRAGMENT: { //兑换卡牌
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.scucess) {
                        NetResultCode.TipResult(result.result);
                        break;
                    }
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Bless_Exchange);
                    UIBlessRequest.GetBlessAltarInfo(PureSingleton<UIBlessDataMgr>.instance.type);
                } break;
        }
    }
}
