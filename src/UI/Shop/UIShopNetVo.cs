using System.Collections.Generic;


/// <summary>
/// 商店协议结构体
/// </summary>
public class UIShopNetVo
{
    /// <summary>
    /// 购买物品 CMD_1
    /// </summary>
    public class BuyItemCVo
    {
        /// <summary>
        /// Requests end in CVo and server replies in SVo. Matching CMD numbers pair them, e.g.
        /// BuyItemCVo with BuyItemSVo.
        /// </summary>
        public int shopType;
        /// <summary>
        /// 商品index，0,1,2
        /// </summary>
        public int index;
    }

    /// <summary>
    /// 获取商店信息 CMD_2
    /// </summary>
    public class GetShopInfoCVo
    {
        public int shopType;
    }

    /// <summary>
    /// 刷新商店 CMD_3
    /// </summary>
    public class RefreshShopCVo
    {
        /// <summary>
        /// 商店类型
        /// </summary>
        public int shopType;
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    public class OpenTreasureCVo
    {
        public int tresureType;
    }

    /// <summary>
    /// 购买VIP礼包 CMD_7
    /// </summary>
    public class BuyVipGiftCVo
    {
        public int giftId;
    }

    /// <summary>
    /// 钻石兑换货币 CMD_8
    /// </summary>
    public class BuyGoldCVo
    {
        /// <summary>
        /// 钱币购买的次数
        /// </summary>
        public int buyNum;
    }


    /// <summary>
    /// 购买物品服务器返回 CMD_1
    /// </summary>
    public class BuyItemSVo
    {
        public EResultCode result;
        public ShopType shopType;       //商店类型
        public int index;               //购买的物品index
        public int shopId;              //购买的shopid
    }

    /// <summary>
    /// 获取商店信息服务器返回 CMD_2
    /// </summary>
    public class GetShopInfoSVo
    {
        public EResultCode result;
        public ShopType shopType;       //商店类型
        public int refreshCountToDay;   //当天刷新次数
        public List<int> goods = new List<int>();              //所有物品id
        /// <summary>
        /// Runs parallel to goods: isSold[i] belongs to goods[i], so both lists must keep the same
        /// length and order.
        /// </summary>
        public List<bool> isSold = new List<bool>();           //是否已经被购买，true购买了，false未购买
    }

    /// <summary>
    /// 刷新工会商店服务器返回 CMD_3
    /// </summary>
    public class RefreshShopSVo
    {
        public EResultCode result;
    }

    /// <summary>
    /// 打开宝箱服务器返回
    /// </summary>
    public class OpenTreasureSVo : CommonResult
    {
        public int tresureType;
        /// <summary>
        /// UITopupBoxItem feeds this to TimerUtils.timeDifferenceInt. At zero or below, box 1 opens
        /// for free.
        /// </summary>
        public long nextFreeOpenTime;
        public RewardResultVo rewardResultVo;
    }

    /// <summary>
    /// 购买VIP礼包是否领取过服务器返回  CMD_6
    /// </summary>
    public class BuyVipGiftRecordSVo
    {
        /// <summary>
        /// id的存储结构是，最低2位是vip等级，其他位表示第几个
        /// 比如 101，表示vip1级，第一个
        /// </summary>
        public List<int> getedList = new List<int>();
    }

    /// <summary>
    /// 领取VIP礼包返回 CMD_7
    /// </summary>
    public class BuyVipGiftSVo : CommonResult
    {
        public int giftId;
    }

    /// <summary>
    /// 钻石兑换货币服务器返回 CMD_8
    /// </summary>
    public class BuyGoldRecordVo
    {
        /// <summary>花费的钻石</summary>
        public int cost;
        /// <summary>加上的金币</summary>
        public int addGold;
        /// <summary>是否暴击</summary>
        public int crits;
    }
    /// <summary>
    /// Holds one record per exchange, so the record count equals the number of exchanges.
    /// </summary>
    public class BuyGoldSVo : CommonResult
    {
        /// <summary>兑换的次数</summary>
        public List<BuyGoldRecordVo> records = new List<BuyGoldRecordVo>();
    }
}
