/// <summary>
/// Static senders for equipment requests to the server's Equipment module, each using its own
/// command number. Every sender except RequestEquipList shows the waiting indicator, which
/// UIEquipReception hides when the reply arrives. EquipUpLevel takes the success chance as a
/// fraction, which the upgrade logic derives from a whole percent.
/// </summary>
public class UIEquipRequest
{
    public static void RequestEquipList()
    {
        GameSocket.SendMessage(ENetModule.Equipment, 1, null);
    }

    public static void DecomposeEquip(string id)
    {
        UIWaiting.Show();
        EquipNetVo.EquipFenjieCVo vo = new EquipNetVo.EquipFenjieCVo();
        vo.equipUId = id;
        GameSocket.SendMessage(ENetModule.Equipment, 5, vo);
    }

    public static void MakeEquip(int id)
    {
        UIWaiting.Show();
        EquipNetVo.EquipSysthesisCVo vo = new EquipNetVo.EquipSysthesisCVo();
        vo.equipId = id;
        GameSocket.SendMessage(ENetModule.Equipment, 2, vo);
    }

    //锻造等级
    public static void EquipUpLevel(string id,double upSuccess)
    {
        UIWaiting.Show();
        EquipNetVo.EquipUpLvCVo vo = new EquipNetVo.EquipUpLvCVo();
        vo.equipUId = id;
        vo.upSuccess_p = upSuccess;
        GameSocket.SendMessage(ENetModule.Equipment, 3, vo);
    }

    //锻造进阶
    public static void EquipUpStar(string id)
    {
        UIWaiting.Show();
        EquipNetVo.EquipUpStarCVo vo = new EquipNetVo.EquipUpStarCVo();
        vo.equipUId = id;
        GameSocket.SendMessage(ENetModule.Equipment, 4, vo);
    }

    // 装备
    public static void MountEquip(long card, EEquipSlot slot, string equipUID)
    {
        UIWaiting.Show();
        EquipNetVo.OnEquipCVO vo = new EquipNetVo.OnEquipCVO();
        vo.CardId = card;
        vo.slots = slot;
        vo.uid = equipUID;
        GameSocket.SendMessage(ENetModule.Equipment, 7, vo);
    }
}
