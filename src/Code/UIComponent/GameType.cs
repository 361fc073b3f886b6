/// <summary>
/// Members of enums without explicit values take sequential numbers from 0. Inserting or reordering
/// a member shifts every later value.
/// </summary>
public class GameType
{
    /// <summary>
    /// 物品获取途径
    /// </summary>
    public enum GetWayType
    {
        /// <summary>
        /// NONE is 0 and the rest count up in order. UIGetItemMgr only shows pop-ups for a fixed
        /// subset of these sources.
        /// </summary>
        NONE = 0,
        MINING,//挖矿
        MINING_BOX,//发现宝箱
        MINING_SWEEP,//挖矿扫荡
        MINING_BUY,//挖矿购买一次
        FUBEN,//主线副本
        ARENA,//竞技场
        SUPEREVOLUTION,//我的突破
        CARDCOMPOUND,//卡牌合成
        SHOP,//各种商店
        EMAIL,//邮箱
        QUIPFENJIE,//装备分解
        QIANDAO,//签到
        FRISTCHARGE,//首冲
        TREASURE,//寻宝
        SYSTTEM_ADD,//系统赠送
        DECOMPOSE_CARD,//卡牌分解
        SYNTHESIS,//虚拟材料合成
        GM,//GM工具
        WELFARE,//福利界面
        VIPGIFT,//VIP奖励界面
        TASK,//任务
        CHARGEORDER,//充值到账
        ACITIVITY,//活动（转盘)
        BuyGold,//购买金币
        USEITEM,//使用物品
        UNION_GIVE,//公会奖励
        TRAIN,//训练
        CARD_UPGRADE,//卡牌升级
        CARD_ADVANCE,//卡牌进阶
        CARD_ADD_STAR,//卡牌升星
        UNION_TREE,//摇钱树
        UNION_SMELTE,//冶炼
        MIRACLE,//神迹
        PRAY,//祈祷
        CONVOY_REWARD,  // 来自 [采集] 的不同奖励
        CONVOY_GADGET_REWARD,   // 来自 [精英采集] 的不同奖励
        LEVEL_FUBEN_REWARD,     // 来自 [普通副本] 的通关奖励
        BUY_SWEEP_COUPON,   //买扫荡卷
        OPER_ACTIVITY,  //运营活动奖励
        BUY_ACTIVITY_REWARD,    //购买运营活动中的奖励档
        GET_CARD_REWARD,//招募大厅
        BUY_FUBEN_COUNTS,//购买副本次数
        ACTIVITY_FUBEN,//活动副本奖励
        EXCHAGNE_CODE,//活动码兑换
        BUY_ACCET_ITEM,//购买材料获得商品
        MAKE_FOOD,//制作食物获得
        WORKSHOP,//作坊售出
        BLESS,//星辉祝福
        BUY_FUBEN_COUPON,   // 买副本卷
        RANK_ARENA_BATTLE    // 排位赛战斗
    }

    /// <summary>
    /// Implicit values: None is 0 and GUILDSHOP is 4.
    /// </summary>
    public enum ShopType
    {
        None,
        ARENASHOP,
        TRAINSHOP,
        GOLDSHOP,
        GUILDSHOP,

    }
    //任务相关

    public enum TaskType
    {
        /// <summary>
        /// Implicit values from NONE at 0.
        /// </summary>
        NONE,
        NOVICEWELFARE,
        ACHIEVEMENT,
    } 

    /// <summary>
    /// 参数改变类型
    /// </summary>
    public enum ParamChangeType
    {
        /// <summary>
        /// Sequential from LEVEL at 0, so inserting a member renumbers every parameter after it.
        /// </summary>
        LEVEL = 0,
        VIP_LEVEL,
        PLAYER_EXP,
        PLAYER_VIP_EXP,
        UNION_ID,
        UNION_NAME,
        MY_GIVE_COUNT,
        GUIDE_ID,
        TITLE,//头衔ID
        BUY_GOLD_NUM,
        CREATEDAYS,//创建天数
        CUMULATIVECHARGEVALUE,//累计充值RMB
        CUMULACTIVECONSUMEVALUE,//累计消耗
        COOK_LEVEL,//厨师长级别
        COOK_EXP,//厨师长经验
        BUYCOUPONCOUNTS,//扫荡卷购买次数
        RANK,//竞技场排名
        PAY_ITEM_COUNT,    //道具购买的次数
        COUPON, // 副本球
        MAXCOUPON,  // 副本球最大值
        RANKBATTLECOUNT,//竞技场挑战次数

    }

    /// <summary>
    /// 敌方类型
    /// </summary>
    public enum BattlerType
    {
        /// <summary>
        /// Implicit values from CARD at 0.
        /// </summary>
        CARD,
        MONTSET,
        NPC,
    }


    /// <summary>
    /// 工会职位
    /// </summary>
    public enum UnionPositionType
    {
        /// <summary>
        /// Values are explicit, so order in the source does not matter.
        /// </summary>
        MEMENBER = 0,
        ELDERS = 1,
        PRESIDENT = 2
    }

    //DAN	段位	类型	大小	描述
    //None	0	byte		未定义
    //Shield 1 盾牌
    //Bronze 2   青铜
    //Silver 3  白银
    //Gold 4 黄金
    //Platinum	5	铂金
    //Diamonds	6	钻石
    //Master	7	大师
    #region MyRegion
    public enum DanType
    {
        /// <summary>
        /// Explicit values match the table above, from None at 0 to Master at 7.
        /// </summary>
        None = 0,
        Shield = 1,
        Bronze = 2,
        Silver = 3,
        Gold = 4,
        Platinum = 5,
        Diamonds = 6,
        Master = 7,
    }
    #endregion
    /// <summary>
    /// Sequential from PlayerName at 0. The blank lines group members but do not reset numbering.
    /// </summary>
    public enum EscapeType
    {
        PlayerName = 0,//玩家名字
        Position,//挖矿位置

        ItemName,//产出物品名字
        RANK,//名次
        Dan,//竞技场段位
        SCORE_RANK,//积分排名
        KillNum,//连杀数
        CostDimand,//挖矿的时候消耗的钱

        ShutdownTime,//终结时间
        UnionName,//联盟名字
        UnionBossId,//联盟boss
        VideoId,//英雄挑战视频
        Damage, //伤害数值
        BossDamageRank,//boss伤害排名
        Straight,

        TaskId,		//任务id	int	
        CardId,		//卡牌id	int	
        CardStar,		//卡牌	int	
        Multiple,	//倍攻数	int	

        CONVOY_TYPE_ID,     // 采集材料 Id
        CONVOY_RESTNUM,     // 采集剩余次数
        CONVOY_NUM,         // 采集次数
        GADGET_NUM,         // 精英采集次数

        TEAM_FUBEN_ID,      //组队副本Id
        TEAM_ID,//组队副本id
    }
}
