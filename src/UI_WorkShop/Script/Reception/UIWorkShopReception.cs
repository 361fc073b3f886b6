/*
 * Handles workshop server replies by command id. Each case turns the JSON into its reply class;
 * cases with a result code show a tip and stop on failure. Otherwise the case updates
 * UIWorkShopDataMgr, replaces the matching machine in the player's own machine list, or posts a
 * message that panels registered in UIWorkShopLogic and UICookingLogic handle. Whether a machine
 * is the player's own is decided by UIWorkShopDataMgr.isFriend for accelerate and pickup, and by
 * comparing the machine's playerId with the player's guid for pushes.
 */
using UnityEngine;

public class UIWorkShopReception : NetBaseReception<UIWorkShopReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Hides the waiting indicator, such as the one UICookingLogic.OnMakeFood shows, but only
        // when no init request or data load is running and the command id is below
        // ECmdLoginRegStart.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
             UIWaiting.Hide();
        switch ((WorkShopCmd)mCmd)
        {

            case WorkShopCmd.GET_INFO:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.GetWorkShopInfoSVo>(json);
                    // The whole info reply goes to the data manager, which keeps the machine list
                    // that the later cases update.
                    PureSingleton<UIWorkShopDataMgr>.instance.GetWorkShop(netVo);
                }
                break;
            case WorkShopCmd.GET_FRIEND_WORKSHOP:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.GetFriendWorkShopListSVo>(json);
                    PureSingleton<UIWorkShopDataMgr>.instance.GetFriendWorkShop(netVo);
                }
                break;
            case WorkShopCmd.PRODUCTION:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.ProductionSVo>(json);

                    if (netVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(netVo.result);
                        return;
                    }

                    // A machine is matched by both machineId and playerId; when no entry matches,
                    // the index is -1 and the reply changes nothing and posts nothing.
                    var index = PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList.FindIndex(a => a.machineId == netVo.machineVo.machineId && a.playerId == netVo.machineVo.playerId);

                    if (index != -1)
                    {
                        // The stored entry is replaced by the reply's object, not merged, and
                        // Refresh_Machine carries the id so UIWorkShopPanel.RefreshMachineItem
                        // redraws that machine.
                        PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[index] = netVo.machineVo;
                        MessageCenter.PostMessage(EMessage.Refresh_Machine, netVo.machineVo.machineId);
                    }

                }
                break;
            case WorkShopCmd.ACCELERATE:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.AccelerateSVo>(json);

                    if (netVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(netVo.result);
                        return;
                    }

                    //帮助好友加速
                    if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
                    {
                        // The remaining help count is decremented locally, without a count from
                        // the server, each time a friend acceleration succeeds.
                        PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.restHelpNum--;
                        PureSingleton<UIWorkShopDataMgr>.instance.RefreshHelpFriendPanel(netVo.machineVo);

                    }
                    else
                    {
                        //自己机器加速
                        var index = PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList.FindIndex(a => a.machineId == netVo.machineVo.machineId && a.playerId == netVo.machineVo.playerId);

                        if (index != -1)
                        {
                            PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[index] = netVo.machineVo;
                            MessageCenter.PostMessage(EMessage.Refresh_Machine, netVo.machineVo.machineId);
                            // The success tip appears only when the machine was found in the
                            // player's own list.
                            UIDialog.JustShowText("UI_WS_JiaSu_Succes");
                        }

                    }
                   
                }
                break;
            case WorkShopCmd.PICKUP:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.PickupSVo>(json);
                    if (netVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(netVo.result);
                        return;
                    }

                    //偷取好友机器
                    if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
                    {
                        // A pickup on a friend's machine only refreshes the friend view; the
                        // player's own machine list is not touched.
                        PureSingleton<UIWorkShopDataMgr>.instance.RefreshStealFriendPanel(netVo.machineVo);
                    }
                    else
                    {
                        //自己机器
                        var index = PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList.FindIndex(a => a.machineId == netVo.machineVo.machineId && a.playerId == netVo.machineVo.playerId);

                        if (index != -1)
                        {
                            PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[index] = netVo.machineVo;
                            MessageCenter.PostMessage(EMessage.Refresh_Machine, netVo.machineVo.machineId);
                        }

                    }
                }
                break;
            case WorkShopCmd.BUY_ACCELERATE_ITEM:
                {
                    var netVo = Util.ToObject<CommonResult>(json);
                    if (netVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(netVo.result);
                        return;
                    }

                    // Buying an acceleration item only checks the result and posts BuyAccelerate,
                    // which UIWorkShopPanel.ChangeNum handles.
                    MessageCenter.PostMessage(EMessage.BuyAccelerate);
                }
                break;
            case WorkShopCmd.MAKE_FOOD:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.MakeFoodSVo>(json);
                    if (netVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(netVo.result);
                        return;
                    }

                    // The result code gates the post, while isSuccess, itemId and num pass
                    // unchanged to UICookingPanel.MakeFoodFinished.
                    MessageCenter.PostMessage(EMessage.WorkShop_MakeFoodFinished, netVo.isSuccess,netVo.itemId,netVo.num);


 
                }
                break;
            case WorkShopCmd.PUSH_MACHINE_INFO:
                {
                    // Pushes have no result check; ownership comes from comparing the machine's
                    // playerId with the logged-in player's guid.
                    var netVo = Util.ToObject<UIWorkShopNetVo.PushMachineInfoSVo>(json);

                    if (netVo.machineVo.playerId != PlayerData.playerVo.guid)
                    {
                        //好友机器

                        PureSingleton<UIWorkShopDataMgr>.instance.RefreshFriendPanel(netVo.machineVo);
                    }
                    else
                    {
                        //自己机器
                        var index = PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList.FindIndex(a => a.machineId == netVo.machineVo.machineId && a.playerId == netVo.machineVo.playerId);

                        if (index != -1)
                        {
                            PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[index] = netVo.machineVo;
                            MessageCenter.PostMessage(EMessage.Refresh_Machine, netVo.machineVo.machineId);
                        }
                    }
                }
                break;
            case WorkShopCmd.GET_RECORD_LIST:
                {
                    var netVo = Util.ToObject<UIWorkShopNetVo.GetRecordSVo>(json);

                    PureSingleton<UIWorkShopDataMgr>.instance.GetWorkShopRecord(netVo);
                }
                break;
            default:

                break;
        }
    }

}
