using System.Collections.Generic;

/// <summary>
/// Bless messages. CVo types are sent by UIBlessRequest; SVo types are read from replies.
/// </summary>
public class UIBlessNetVo {

    /// <summary>
    /// 请求祭坛信息
    /// </summary>
    public class BlessAltarInfoCVo {
        public int element; //属性类型
    }
    /// <summary>
    /// 碎片兑换
    /// </summary>
    public class ExchangeFragmentCVo {
        public int itemId; //道具id
        public int num;//兑换碎片 数量
    }
    /// <summary>
    /// 升级祭坛
    /// </summary>
    public class UpgradeAltarCVo {
        public int itemId; //祭坛道具id
    }
    /// <summary>
    /// 某属性商品祭坛列表
    /// </summary>
    public class BlessAltarInfoSVo {
        public List<BlessAltarVo> altarList = new List<BlessAltarVo>();//祭坛列表(包含未开启部分)
    }

    /// <summary>
    /// Level 0 is treated as not built.
    /// </summary>
    public class BlessAltarVo {
        public int level;
        public int currStock;		//当前库存数量
        public int itemId; //祭坛道具id
        /// <summary>
        /// Compared with TimerManager.serviceTime; 0 is treated as no production pending.
        /// </summary>
        public long produceTime; //next produce time _time_long
    }

}
