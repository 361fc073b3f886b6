/// <summary>
/// Handles server replies for the equipment module by casting the command to EEquipCmd and parsing
/// the JSON into that command's reply object. The waiting indicator is hidden unless the game is
/// still sending its initial requests. For commands that carry an error code, any code other than
/// success shows a tip and returns before data changes or messages are posted. Successful replies
/// update UIEquipDataMgr or UICardDataMgr, then post messages that panels subscribe to. The package
/// sync also reports to GameInitRequest. Failed decompose and star-up attempts show dialogs, and a
/// failed level-up posts Equip_Streng_Fail.
/// </summary>
public class UIEquipReception : NetBaseReception<UIEquipReception>,INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }

        switch ((EEquipCmd)mCmd)
        {
            case EEquipCmd.EQUIP_FENJIE:
                {
                    EquipNetVo.EquipFenjieSVo vo = Util.ToObject<EquipNetVo.EquipFenjieSVo>(json);
                    if (vo.error != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(vo.error);
                        return;
                    }
                    if (vo.isSuccess)
                    {
                        PureSingleton<UIEquipDataMgr>.instance.RemoveItem(vo.equipUId);
                        MessageCenter.PostMessage(EMessage.Equip_Decompose_Refresh, vo.equipUId);
                        MessageCenter.PostMessage(EMessage.RedPoint_CardEquip_Check);
                    }
                    else
                    {
                        UIDialog.Show("ui_equip_DeCompoundFail");
                    }
                    break;
                }
            case EEquipCmd.EQUIP_INFO_SYNC:
                {
                    EquipNetVo.EquipmentInfoSVo vo = Util.ToObject<EquipNetVo.EquipmentInfoSVo>(json);
                    PureSingleton<UIEquipDataMgr>.instance.ChangeEquip(vo.equipment);
                    MessageCenter.PostMessage(EMessage.Equip_Streng_Refresh);
                    MessageCenter.PostMessage(EMessage.RedPoint_CardEquip_Check);
                    break;
                }
            case EEquipCmd.EQUIP_SYNC_PACKAGE_INFO:
                {
                    EquipNetVo.EquipPackageSVo vo = Util.ToObject<EquipNetVo.EquipPackageSVo>(json);
                    PureSingleton<UIEquipDataMgr>.instance.SetEquipmentData(vo.equipments);
                    GameInitRequest.Reception();
                    break;
                }
            case EEquipCmd.EQUIP_SYNTHSIS:
                {
                    EquipNetVo.EquipSysthesisSVo vo = Util.ToObject<EquipNetVo.EquipSysthesisSVo>(json);
                    if (vo.error != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(vo.error);
                        return;
                    }
                    if (vo.isSuccess)
                    {
                        MessageCenter.PostMessage(EMessage.Equip_Made_Refresh);
                        MessageCenter.PostMessage(EMessage.RedPoint_CardEquip_Check);
                    }
                    break;
                }
            case EEquipCmd.EQUIP_UP_LV:
                {
                    EquipNetVo.EquipUpLvSVo vo = Util.ToObject<EquipNetVo.EquipUpLvSVo>(json);
                    if (vo.error != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(vo.error);
                        return;
                    }
                    if (vo.isSuccess)
                    {
                        MessageCenter.PostMessage(EMessage.Equip_Streng_Success);
                    }
                    else
                    {
                        MessageCenter.PostMessage(EMessage.Equip_Streng_Fail);
                    }
                    break;
                }
            case EEquipCmd.EQUIP_UP_STAR:
                {
                    EquipNetVo.EquipUpStarSVo vo = Util.ToObject<EquipNetVo.EquipUpStarSVo>(json);
                    if (vo.error != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(vo.error);
                        return;
                    }
                    if (vo.isSuccess)
                    {
                        MessageCenter.PostMessage(EMessage.Equip_Evolve_Success);
                    }
                    else
                    {
                        UIDialog.Show("ui_equip_UpStarFail");
                    }
                    break;
                }
            case EEquipCmd.ON_EQUIP:
                {
                    EquipNetVo.OnEquipSVO vo = Util.ToObject<EquipNetVo.OnEquipSVO>(json);
                    if (vo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    if (vo.isEquip)
                    {
                        UIDialog.Show("ui_equip_CardEquipSuccess");
                    }
                    else
                    {
                        UIDialog.Show("ui_equip_CardUnEquipSuccess");
                    }

                    PureSingleton<UICardDataMgr>.instance.ChangeCard(vo.cardSVo, true);
                    MessageCenter.PostMessage(EMessage.Card_Equip_Change, vo.isEquip,vo.cardSVo);
                    MessageCenter.PostMessage(EMessage.RedPoint_CardEquip_Check);
                    break;
                }
        }
    }
}
