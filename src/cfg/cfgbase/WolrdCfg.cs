using System.Collections.Generic;

//世界规则表（world.csv-WroldCfg）
public class WorldCfg : ICfg
{
  /// <summary>
  /// Must equal a WorldRule static field name exactly, or WroldCfgHelper skips the row without any
  /// error.
  /// </summary>
  public string key;
  /// <summary>
  /// Raw text; DataSynHelper.ToObject converts it to the matching field's declared type when the
  /// helper loads.
  /// </summary>
  public string value;
  #region
  /// <summary>
  /// Rows are identified by this key text rather than by a numeric id, unlike the other tables.
  /// </summary>
  public string GetKey()
  {
    return key;
  }

  /// <summary>
  /// Empty because values reach WorldRule through WroldCfgHelper.Init, not per row.
  /// </summary>
  public void Init()
  {

  }

  #endregion
}

//设定静态参数类
public class WorldRule
{

  /// <summary>
  /// 压缩网络数据
  /// </summary>
    public static bool compress_network_data = false;


    #region 通用参数
    /// <summary>
    /// Loading界面持续时间
    /// </summary>
    public static float ui_waiting_time;
    //签到送钻石
    public static int diamond_buqian;
    //充值礼包赠送铜钱组编号
    public static int Topup_firsttime;
    /// <summary>
    /// 1.9版本:ios内购处理过长出错，强制退出游戏
    /// </summary>
    public static float ios_transaction_time = 500f;
    /// <summary>
    /// 1.9版本:Sdk验证过长出错，强制回到游戏界面
    /// </summary>
    public static float apple_sdk_verify_time = 500f;
    /// <summary>
    /// 刷新支线的钻石价格
    /// </summary>
    public static List<int> refesh_branch_diamonds = new List<int> { 50, 100, 150, 200, 250, 300 };
    /// <summary>
    /// 重置支线刷新次数的钻石价格
    /// </summary>
    public static int reset_branch_money;
    /// <summary>
    /// 购买清除卡花费的钻石
    /// </summary>
    public static int buyClearCard_cost_diamond;
    /// <summary>
    /// 支线自动刷新 早
    /// </summary>
    public static int refesh_branch_time1 = 4;

    /// <summary>
    /// 支线自动刷新 晚
    /// </summary>
    public static int refesh_branch_time2 = 18;

    /// <summary>
    /// 竞技场每天免费进入场次
    /// </summary>
    public static int jjc_into_battle_num = 0;

    /// <summary>
    /// 竞技场战报领取上限
    /// </summary>
    public static int arena_daily_reward_limit;
    /// <summary>
    /// 竞技场无机器人判断时间区间
    /// </summary>
    public static int arena_noRobot_Ptime;
    /// <summary>
    /// 1.31改动更新，更改真人竞技场的二军出现时间，第一波
    /// </summary>
    public static int firstRealTimeStart;
    /// <summary>
    /// 1.31改动更新，更改真人竞技场的二军出现时间，第二波
    /// </summary>
    public static int secondRealTimeStart;
    /// <summary>
    /// 1.31改动更新，更改真人竞技场的二军出现时间,时间差
    /// </summary>
    public static int real_arena_time_left;
    /// <summary>
    /// 被popo嘲讽的时候，被攻击的概率
    /// </summary>
    public static double robot_sneer_rate;
    /// <summary>
    /// 攻击方全体反击的时候，只反击一个目标
    /// </summary>
    public static bool battler_counter_attack_one_target = false;
    /// <summary>
    /// 英雄战斗buff列表
    /// </summary>
    public static List<int> battle_attribute_buffId = new List<int>();
    /// <summary>
    /// 英雄战斗运动列表
    /// </summary>
    public static List<float> battle_attribute_movements = new List<float>();
    /// <summary>
    /// 属性相克相加增幅
    /// </summary>
    public static float battle_element_restrain_ratio = 0.2f;
    /// <summary>
    /// 客户端自动战斗倍率
    /// </summary>
    public static List<float> client_auto_play_rate =  new List<float>() { 1f, 1.5f, 2.2f };
    /// <summary>
    /// 角色初始怒气
    /// </summary>
    public static int battler_default_get_rage;
    /// <summary>
    /// 攻击方攻击成功获得怒气
    /// </summary>
    public static int battler_attacker_get_rage;
    /// <summary>
    /// 防守方被攻击获得怒气
    /// </summary>
    public static int battler_defencer_get_rage;
    /// <summary>
    /// 角色击杀导致获得怒气
    /// </summary>
    public static int battler_killer_get_rage;
    /// <summary>
    /// v1.43 新的规则足神战斗，主动怒气技能释放小怪血量触发回满
    /// </summary>
    public static List<int> active_spirit_skill_hp_trigger_interval = new List<int>() { 10, 70 };
    /// <summary>
    /// 1.58版本调整，由于战斗速度改为美术动画播放时间为准，需要调节克制比值体现差异
    /// </summary>
    public static float battle_level_hit_correct = 0.2f;
    /// <summary>
    /// v1.44 战斗暴击相加固定数值
    /// </summary>
    public static float battle_critical_damage_rate;
    /// <summary>
    /// v1.46 测试新的死亡逻辑，当一次打死大量血量的英雄(血量1/3的伤害)，需要播放的死亡动画
    /// </summary>
    public static float hp_lower_die = 0.2f;
    /// <summary>
    /// 战斗移动速度
    /// </summary>
    public static int battle_move_speed;
    /// <summary>
    /// 角色嘲讽技能，被攻击CD时长(单位回合)
    /// </summary>
    public static int battle_taunt_cd;
    /// <summary>
    /// 角色竞技场战斗播放速度
    /// </summary>
    public static float battle_jjc_play_speed;
    /// <summary>
    /// 裂隙秘境快速战斗能设置成多少倍
    /// </summary>
    public static int battle_to_level_speed;
    /// <summary>
    /// 裂隙秘境是否查看战斗
    /// </summary>
    public static int battle_to_level_auto;
    /// <summary>
    /// 离开裂隙秘境解锁倍速的难度
    /// </summary>
    public static int battle_to_level_Exit;
    /// <summary>
    /// 我方还有几个英雄未上场时变成锁6v6
    /// </summary>
    public static int battle_Lock_in_our_before_levels;
    /// <summary>
    /// 手势参数相关
    /// </summary>
    public static float client_touch_rotate_factor = 0.8f;
    /// <summary>
    /// Any WorldRule field can be overwritten at load by the world row of the same name. An
    /// initializer here only holds when the table has no such row.
    /// </summary>
    public static float client_touch_scale_factor = 0.01f;
    public static float client_touch_valid_length = 30;
    /// <summary>
    /// 播放的最近远点
    /// </summary>
    public static float client_camera_scale_min = 12;
    /// <summary>
    /// Min and max come from separate rows; nothing in this class keeps min below max.
    /// </summary>
    public static float client_camera_scale_max = 18;
    public static float client_camera_lerp_speed = 3;
    #endregion
    #region 挖宝副本
    //体力初始最大值
    public static int init_power_max;
    //购买体力增加最大值
    public static int buy_power_add;
    //最大体力增加次数
    public static int max_add_power_num;
    //挖矿重置消耗道具
    public static int mining_reset_cost_item;
    //挖矿重置消耗钻石
    public static int mining_reset_cost_diamond;
    //购买炸弹消耗钻石
    public static int mining_buyBomb_cost_diamond;
    //重置会BOSS等级
    public static int mining_reset_add_boss_lv;
    //购买体力消耗钻石
    public static int mining_buyPower_cost_diamond;
    //购买体力获得点数
    public static int mining_buyPower_get_num;
    //购买二色扫荡券价格
    public static int mining_buy_sweep2_cost_diamond;
    //购买三色扫荡券价格
    public static int mining_buy_sweep3_cost_diamond;
    #endregion
    #region  改名相关
    //改名需求
    public static int player_change_name;
    //名字最小长度
    public static int player_change_name_shortLength;
    //名字最大长度
    public static int player_change_name_longLength;
    //帐号最大长度
    public static int player_account_maxLength;
    //帐号最小长度
    public static int player_account_minLength;
    //验证码时间
    public static int player_verification_code_time;
    #endregion
    #region 福利相关
    //福利活动基金价格
    public static int welfare_buy_fund_cost;
    //夺宝英雄图集
    public static string activity_treasure_heroTexture;
    //积分活动第一名颜色
    public static string activity_scoreRank_FirstColor;
    //积分活动第二名颜色
    public static string activity_scoreRank_SecondColor;
    //积分活动第三名颜色
    public static string activity_scoreRank_ThirdColor;
    //节日开始时间
    public static string holiday_start_time;
    //节日结束时间
    public static string holiday_end_time;
    #endregion
    #region
    //公会最大人数
    public static int guild_maxNum;
    //公会修改图标消耗
    public static int guild_ChangeIcon_Cost;
    //公会创造消耗
    public static int guild_Create_Cost;
    //公会英雄碎片捐赠最大个数
    public static int guild_heroPiece_maxNum;
    //公会捐赠银币的消耗
    public static int guild_givePiece_moneyNum;
    //每人每天捐赠的最多次数
    public static int guild_max_give_count;
    //公会浇水增加的荣耀
    public static int guild_water_get_honor;
    //公会浇水增加的个人荣耀
    public static int guild_water_get_myHonor;
    //公会挖矿增加的荣耀
    public static int guild_mineral_get_honor;
    //公会挖矿增加的个人荣耀
    public static int guild_mineral_get_myHonor;
    #endregion
    #region 附魂
    ///卡牌技能点上限
    public static int card_skill_point_max;
    ///花钻购买技能点个数
    public static int card_buy_skill_point;
    ///进化等级
    public static int card_evolution_level;
    /// <summary>
    /// No initializer, so these stay 0 until a world row with this exact name sets them.
    /// </summary>
    public static int card_evaluate_min_length;
    public static int card_evaluate_max_length;
    public static int card_evaluate_show_num;

    #endregion
    #region
    //购买金币的基值
    public static int buy_gold_base;
    //每次购买金币增长系数
    public static int buy_gold_by;
    #endregion
    #region 神秘商店
    //神秘商店每日免费刷新次数
    public static List<int> shop_refresh_times;
    //清除冷却花费元宝数量
    public static int  miracle_remove_cd_cost;
    //神秘商人开启时间段1---start
    public static int miracle_start_time1;
    //神秘商人开启时间段1---end
    public static int miracle_end_time1;
    //神秘商人开启时间段2---start
    public static int miracle_start_time2;
    //神秘商人开启时间段2---end
    public static int miracle_end_time2;
    //神秘商人开启时间段3---start
    public static int miracle_start_time3;
    //神秘商人开启时间段3---end
    public static int miracle_end_time3;
    //神秘商店首杀奖励
    public static string miracle_frist_kill_reward;
    //神秘商店击杀高星级奖励
    public static string miracle_max_kill_reward;
    #endregion

    #region 押镖副本
    /// <summary>
    /// 半条路的颜色舒服度
    /// </summary>
    public static int convoy_lineHeight;
    /// <summary>
    /// 押镖队列可放下的镖
    /// </summary>
    public static int convoy_can_convoy_num;
    /// <summary>
    /// 押镖副本的道具栏
    /// </summary>
    public static int convoy_can_gadget_num;
    /// <summary>
    /// 押镖副本的概率
    /// </summary>
    public static double convoy_gadget_get;
    #endregion

    #region 竞技场
    /// <summary>
    /// 竞技场夺宝英雄
    /// </summary>
    public static string arena_treasure_heroTexture;
    #endregion
    #region 好友
    /// <summary>
    /// 最大好友
    /// </summary>
    public static int player_max_friends;
    /// <summary>
    /// 可发送好友邀请数量
    /// </summary>
    public static int sendFriendListMaxSize;
    /// <summary>
    /// 待处理邀请数量
    /// </summary>
    public static int acceptFriendListMaxSize;
    /// <summary>
    /// 每次推荐数量
    /// </summary>
    public static int recommendFriendNum;
    /// <summary>
    /// 赠送次数
    /// </summary>
    public static int giveStrengthCount;
    /// <summary>
    /// 领取次数
    /// </summary>
    public static int acceptStrengthCount;
    /// <summary>
    /// 赠送/领取体力
    /// </summary>
    public static int strengthNum;
    /// <summary>
    /// 删除次数
    /// </summary>
    public static int player_max_delete_count;
    /// <summary>
    /// 好友切磋
    /// </summary>
    public static int pk_friend_cd;
    #endregion
    #region 金钱系统
    /// <summary>
    /// 好友赠送金钱数,限定时效
    /// </summary>
    public static int friend_money_limit_days;
    /// <summary>
    /// 月卡每日领取数量
    /// </summary>
    public static int month_card_can_get;
    /// <summary>
    /// 购买月卡花费数量
    /// </summary>
    public static int month_card_cost;
    /// <summary>
    /// 至尊月卡每日领取数量
    /// </summary>
    public static int super_card_can_get;
    /// <summary>
    /// 购买至尊月卡花费数量
    /// </summary>
    public static int super_card_cost;
    #endregion
    #region 七天乐相关
    /// <summary>
    /// 持续打折时间
    /// </summary>
    public static string seven_day_reward;
    /// <summary>
    /// String fields with no matching row stay null, not empty.
    /// </summary>
    public static string activity_link_weixin_goto;
    public static string activity_link_taobao_goto;
    #endregion
    #region  锅炉副本
    /// <summary>
    /// 加速总次数
    /// </summary>
    public static int workshop_speed_up;
    /// <summary>
    /// The match to a table row is by field name. Renaming a field cuts it off from its row, and
    /// the table value is then silently dropped.
    /// </summary>
    public static int workshop_cook_moveX;
    public static int workshop_cook_moveY;
    public static int workshop_cooking_upSpeed;
    public static int workshop_cooking_downSpeed;
    /// <summary>
    /// 加速总次数
    /// </summary>
    public static int workshop_speed_cost;
    /// <summary>
    /// 烹饪总时间
    /// </summary>
    public static int workshop_cook_time;
    /// <summary>
    /// 翻面时间
    /// </summary>
    public static int workshop_cook_turnPotTime;
    /// <summary>
    /// 让系数
    /// </summary>
    public static int workshop_weigh_ratio;
    /// <summary>
    /// 称称加经验物品编号
    /// </summary>
    public static int workshop_weigh_exp;
    /// <summary>
    /// Stays 0 when the table has no row with this name.
    /// </summary>
    public static int workshop_trunPotFail_exp;
    /// <summary>
    /// 烹饪成功区域
    /// </summary>
    public static int workshop_cook_successBar;
    /// <summary>
    /// 烹饪需要物品数量
    /// </summary>
    public static int workshop_cook_needItemNum;
    #endregion

    #region 神恩
    /// <summary>
    /// 导致了蓝色觉醒包出现的潜力值
    /// </summary>
    public static int bless_yingling_1;
    /// <summary>
    /// 导致了紫色觉醒包出现的潜力值
    /// </summary>
    public static int bless_yingling_2;
    /// <summary>
    /// 导致了橙色觉醒包出现的潜力值
    /// </summary>
    public static int bless_yingling_3;
    /// <summary>
    /// 满足潜力兑换需要的祈福点数
    /// </summary>
    public static int bless_exchange_need_count;
    #endregion
    #region
    //进入一次副本需要的卡牌数
    public static int teamCopy_EnterCard;
    //每次增加卡牌所需时间(秒)
    public static int addCoupon_time;
    //副本最大卡牌数
    public static int maxFubenCoupon;
    //重置副本进入次数花费
    public static int buy_coupon_num;
    /// <summary>
    /// The row's text is converted by this field's declared type, so it has to read as an int.
    /// </summary>
    public static int ui_jjc_rank_reward_time;
    #endregion

    /// <summary>
    /// 1.74，万神之祭排行榜战斗自动播放开关（true自动播放 false 不自动播放）
    /// </summary>
    public static bool battle_Ranking_isAuto = false;
    /// <summary>
    /// 1.74，万神之祭排行榜战斗播放速度
    /// </summary>
    public static float battle_Ranking_spped;
    /// <summary>
    /// a答案链接按钮是否开启(true开启 false 关闭)1.41
    /// </summary>
    public static bool maincity_link_Btn_State;
    /// <summary>
    /// 此链接跳转的地址,替换自定义内容{TEXT}的值
    /// </summary>
    public static string maincity_link_Btn_goto;
    /// <summary>
    /// 新手引导按钮开启
    /// </summary>
    public static int maincity_novice_OpenLv;
    /// <summary>
    /// 新手引导按钮关闭
    /// </summary>
    public static int maincity_novice_CloseLv;

}

/// <summary>
/// Plain mutable pair; the parameterless constructor leaves x and y at 0.
/// </summary>
public class Point2
{
    public int x;
    public int y;

    public Point2()
    {
    }

    public Point2(int mX, int mY)
    {
        x = mX;
        y = mY;
    }
}

/// <summary>
/// Same shape as Point2 plus z. There is no Equals override, so two instances compare by reference.
/// </summary>
public class Point3
{
    public int x;
    public int y;
    public int z;

    public Point3()
    {
    }

    public Point3(int mX, int mY, int mZ)
    {
        x = mX;
        y = mY;
        z = mZ;
    }
}

/// <summary>
/// Plain holder with no constructor; both fields start at 0.
/// </summary>
public class IdNum
{
    public int id;
    public int num;
}

/// <summary>
/// Plain holder; times and rate carry no checks or units here.
/// </summary>
public class CoinRate
{
    public int times;
    public int rate;
}
