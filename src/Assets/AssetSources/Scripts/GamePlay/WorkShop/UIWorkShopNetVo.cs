/*
 * Plain data classes for the workshop's messages. They cover machine and product state, friends'
 * workshops and machine records, and request and reply pairs for producing, accelerating, picking
 * up, buying acceleration items and making food. The replies for producing, accelerating and
 * picking up extend CommonResult and carry a MachineVo, as the pushed machine update does. The
 * classes hold no logic, and every list field starts as an empty list when an object is
 * constructed.
 */
using System.Collections.Generic;

public class UIWorkShopNetVo
{
    public class ProductVo
    {
        public int productioItemId;
        public int productioItemNum;
        public int originalItemNum;
        public long finishTime;
    }
    public class MachineVo
    {
        public int machineId;
        public long playerId;
        public int level;
        public int vipLevel;
        public int status;
        public ProductVo currProductVo;
        public int stealedCounts;
        /// <summary>
        /// Both lists hold player ids as longs, the same type as MachineVo.playerId.
        /// </summary>
        public List<long> helpedPlayerList = new List<long>();
        public List<long> stealedPlayerList = new List<long>();
    }
    public class FrientWorkShopVo
    {
        public string friendName;
        public List<MachineVo> machineList = new List<MachineVo>();
    }
    public class MachineRecordVo
    {
        public long time;
        public int noticeId;
        /// <summary>
        /// Strings kept apart from noticeId, one list per record.
        /// </summary>
        public List<string> paramList = new List<string>();
    }
    public class GetWorkShopInfoSVo
    {
        public int restHelpNum;
        public List<MachineVo> machineList = new List<MachineVo>();
    }
    public class GetFriendWorkShopListSVo
    {
        public List<FrientWorkShopVo> frientWorkShops = new List<FrientWorkShopVo>();
    }
    public class GetRecordSVo
    {
        public List<MachineRecordVo> recordVos = new List<MachineRecordVo>();
    }
    public class ProductionCVo
    {
        public int itemId;
        public int machineId;
    }
    public class ProductionSVo : CommonResult
    {
        public MachineVo machineVo;
    }
    public class AccelerateCVo
    {
        /// <summary>
        /// Names a machine by player id and machine id together, while ProductionCVo sends only a
        /// machine id.
        /// </summary>
        public long playerId;
        public int machineId;
    }
    public class AccelerateSVo : CommonResult
    {
        public MachineVo machineVo;
    }
    public class PickupCVo
    {
        public long playerId;
        public int machineId;
    }
    public class PickupSVo : CommonResult
    {
        public MachineVo machineVo;
    }
    public class BuyAccelerateItemCVo
    {
        public int buyNum;
    }
    public class MakeFoodCVo
    {
        public int itemId1;
        public int itemId2;
        public int addCookExp;
        public int addSuccessRatio;
    }
    public class MakeFoodSVo : CommonResult
    {
        public bool isSuccess;
        public int itemId;
        public int num;
    }
    public class PushMachineInfoSVo
    {
        public MachineVo machineVo;
    }
}
