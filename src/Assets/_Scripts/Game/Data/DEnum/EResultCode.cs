/// <summary>
/// Every code has an explicit number and no two share one. Declaration order has no effect, each
/// value maps to exactly one name, and renumbering changes what an existing integer means.
/// </summary>
public enum EResultCode
{
    /// <summary>
    /// Only 0 means success; every other value is an error.
    /// </summary>
    scucess = 0,

    #region 物品类
    /// <summary>
    /// Item and general errors use 2 to 17. 1 is not assigned.
    /// </summary>
    error_card_id = 2,
    error_item_not_enough = 3,
    error_gold_not_enough = 4,
    error_goods_not_exist = 5,
    error_config_database = 6,
    error_player_not_find = 7,          //玩家没找到
    error_player_is_yourself = 8,       //玩家是自己
    error_dimand_not_enough = 9,        //钻石不够
    error_player_lv_not_enough = 10,     //玩家等级不足
    error_player_vip_not_enough = 11,    //VIP等级不足
    error_player_chonglian_failure = 12, //重连过期
    error_serverdata_error = 13,        //服务器数据错误
    error_order_id = 14,                //订单验证失败
    error_charge_failure = 15,          //充值失败
    error_charge_timeout = 16,          //充值连接服务器超时
    error_player_not_online = 17,       //玩家不在线
    #endregion

    #region 用户/账号/登录类
    /// <summary>
    /// Account and login errors use 111 to 121.
    /// </summary>
    error_login_timeout = 111,              //登录超时
    error_password_mismatch = 112,          //账号密码不匹配
    error_database = 113,                   //操作数据库出错
    error_invalid_username_or_password = 114, //账号/密码包含非法字符（a - z | A - Z | 0 - 9 范围外字符）
    error_forbidden_account = 115,          //账号被封
    error_account_has_binded = 116,         //账号是绑定账号
    error_account_name_exsit = 117,         //账号名已存在
    error_account_has_been_bound = 118,     //账号名已被绑定
    error_invalid_question_or_answer = 119, //绑定账号问题或回答非法
    error_invalid_password = 120,           //绑定账号密码不匹配
    error_userId_not_exsit = 121,           //玩家不存在
    #endregion

    #region 创建角色类
    /// <summary>
    /// Role creation errors use 211 to 213.
    /// </summary>
    error_name_invalid = 211,           //角色名无效
    error_name_conflict = 212,          //角色名已经存在
    error_max_players = 213,            //没有位置

    /// <summary>
    /// Power errors 214 and 215 share the role creation range.
    /// </summary>
    error_addpower_cd = 214,            //体力还未增长
    error_max_addpower_num = 215,       //已达体力购买最大次数
    #endregion

    #region 卡牌类
    // 1帖错误
    error_not_item = 442,               //不是材料卡
    /// <summary>
    /// Card errors span 442 to 481, with 443 and 445 to 450 unassigned.
    /// </summary>
    error_card_cant_get_exp = 444,      //经验达到极限，无法再获得经验

    // 2进阶错误
    error_advance_card_id = 451,        //进阶目标错误
    error_card_cant_advance = 452,      //卡牌不能进阶
    error_card_lv = 453,                //卡牌等级不足
    /// <summary>
    /// Declared without the error_ prefix, so search for 454 as well as the name.
    /// </summary>
    card_advance_max = 454,             //当前品阶为卡牌最高品阶

    // 3升星错误
    error_card_max_star = 462,          //卡牌星级达到最大值

    // 4技能错误
    error_skill_max_level = 463,        //技能等级达到满级
    error_skill_point_not_enough = 464, //技能点不足
    error_skill_up_data = 465,          //封存技能号不存在
    error_skill_upgradeType = 466,      //技能不能进化
    error_skill_type = 467,             //不是技能觉醒碎片
    error_skill_advance_target = 468,   //不是当前符文槽位可继 续觉醒卡
    error_skill_advance_type = 469,     //觉醒卡类型错误
    error_card_not_fragment = 470,      //不是觉醒碎片错误
    error_card_target = 473,            //这不是进化副卡片
    error_skill_not_open = 474,         //技能没解锁
    error_has_same_card=475,            //有相同类型的符文
    error_cannot_buy_skillPoint = 476,  //不能购买技能点
    /// <summary>
    /// 471 and 472 are declared after 476. This does not matter because the values are explicit.
    /// </summary>
    error_data_id = 471,                // 配表问题
    error_not_match_condition = 472,    // 不符合进化条件
    error_inconvoying = 477,// 卡牌护送中，无法使用水晶根放入
    error_has_no_crystal = 478, // 无水晶无法重置
    error_has_crystaled = 479,   // 卡牌已镶嵌
    error_has_not_crystal = 480,// 无水晶可以镶嵌
    error_can_not_crystale = 481,// 额卡牌等级小于水晶需求等级 不可镶嵌

    #endregion

    #region 道具类
    /// <summary>
    /// Goods errors use only 541, 545, 561 and 562.
    /// </summary>
    error_goods_can_not_use = 541,      //道具不能使用
    error_goods_can_not_sell = 545,     //道具不能卖
    error_goods_targetId = 561,      //物品id不匹配
    error_goods_can_not_compound = 562, // 道具无法合成
    #endregion

    #region 关卡战斗
    /// <summary>
    /// Level errors (711 to 755) come before the battle block even though battle codes are lower.
    /// </summary>
    error_level_id = 711,           //跳关
    error_player_is_in_level = 712,   //玩家已经在战斗了
    error_maxTroops = 713,        //战斗人数为6只
    error_group = 714,//没有这一波
    error_passed_id = 715,           //已经通过了
    error_star_not_enough = 716,          //不够几颗星
    error_reward_has_geted = 717,      //奖励已领取
    error_invalidate_level_id = 721,          //无效的关卡id

    // 支线关卡
    error_finish_num_isMax = 741,
    /// <summary>
    /// Side-level errors run from 751 to 755, and 741 just above belongs with them.
    /// </summary>
    error_branch_id = 751,          // 作弊
    error_branch_id_has_pass = 752,// 已通关
    error_sweep_powers = 753,   // 体力不足
    error_branch_id_not_pass = 754, // 未通关
    error_sweep_item_not_enough = 755,  // 不够扫荡券
    #endregion

    #region 战斗
    /// <summary>
    /// Battle errors use 601 to 615.
    /// </summary>
    error_battle_can_not_move=601,    //当前不能移动
    error_battle_intance=602,     //当前位置已有其他卡牌
    error_skill_cannot_use = 603, //技能不能使用
    error_move_point=604,         //移动点非法点
    error_battle_taunt_cd = 605,      //嘲讽cd
    error_has_no_battle = 606,       // 已经没有战斗了
    error_has_no_video=607,          // 没有战斗录像
    error_not_find_batter=608,       // 没有找到要攻击的目标
    error_is_actioned=609,        // 这个卡牌已经行动了
    error_rage_not_enough = 610,        //主角怒气不足
    error_mp_not_enugh = 611, // MP 不够
    error_skill_used = 612, // 技能已经被使用了
    error_is_in_scene = 613, // 副本中
    error_card_round_is_over=614, // 回合结束
    error_card_skill_has_used=615, // 技能已使用
    #endregion

    #region JJC
    /// <summary>
    /// Arena errors use 901 to 906 and are declared before the equipment block at 801.
    /// </summary>
    error_realtime_arena_is_not_open = 901,     //有玩家在pvp副本挑战中
    error_arena_player_in_scene = 902,          //同一时间用户只能开启一个pvp副本
    error_arena_invalid_card_group_length = 903,//卡牌少于4个
    error_arena_card_pos = 904,                 //卡牌位置不合法
    error_arena_battle_num_not_enough = 905,    //挑战次数不足
    error_arena_has_shared = 906,               //已经分享过了
    #endregion

    #region 装备
    /// <summary>
    /// Equipment errors use 801 to 815.
    /// </summary>
    error_card_equip_item_notfull = 801,        //强化材料不足
    error_card_equip_gold_notfull = 802,        //金币不足不能强化
    error_card_equip_config_error = 803,        //配置表缺少信息
    error_card_equip_package_isFull = 804,      //背包已满无法装备
    error_card_equip_diamond_notfull = 805,     //钻石不足
    error_card_equip_upnum_max = 806,           //已达最大强化
    error_card_equip_upstar_max = 807,          //装备已达最大星级
    error_card_equip_upstar_num_notfull = 808,  //装备材料不足
    error_card_equip_isnot = 809,               //装备类型错误
    error_card_equip_has_on = 810,              //装备已装备
    error_card_slot_has_equip = 811,            //槽位装备
    error_card_slot = 812,                      //槽位错误
    error_card_equip_not_on = 813,              //没有装备
    error_card_equip_cannot_decompose = 814,    //装备无法分解
    error_card_lv_not_equip = 815,              //卡牌等级不足无法装备
    #endregion

    #region 好友
    /// <summary>
    /// Friend errors use 1001 to 1015. Later modules each start a new hundred: mail 1101, sign-in
    /// 1201, mining 1301, shop 1401, welfare 1501, task 1601, activity 1701, guild 1801, training
    /// 1901, miracle 2001, escort 2101, operations 2301 and activity dungeon 2401.
    /// </summary>
    error_friend_asked = 1001,          //已经向该玩家发送过请求
    error_is_friend = 1002,             //已经是好友
    error_target_full_ask = 1003,       //对方等待处理的请求已满
    error_target_max_friend = 1004,     //对方好友已满
    error_player_not_ask = 1005,        //请求不存在
    error_friend_blessed_today = 1006,  //今天赠送过体力了
    error_blessed_max_today = 1007,     //赠送体力上限
    error_max_delete_today = 1008,      //好友最大删除次数
    error_max_recieved_num = 1009,      //接受体力最大次数
    error_has_in_ask = 1010,            //玩家在好友处理列表中
    error_friend_in_battle = 1011,      //玩家在战斗中
    error_pk_not_exsit = 1012,          //pk超时
    error_friend_not_online = 1013,      //好友不在线
    error_not_onbatter_card = 1014,
    error_my_max_friend = 1015,      //自己好友已满

    #endregion

    #region 邮箱
    error_email_is_not_exist = 1101,    //邮件不存的
    error_email_is_read = 1102,         //邮件已经读过
    error_email_is_getItem = 1103,      //邮件道具已领取
    error_email_item_not_get = 1104,    //邮件道具不没领取
    #endregion
       
    #region 签到
    error_qiandao_time = 1201,          //不在签到时间
    error_qiandao_hasdo = 1202,          //已经签到
    error_buqian_index = 1203,          //补签错误
    error_buqian_status = 1204,         //补签错误
    error_qiandao_onough_totoaltime = 1205, //累计签到没有到达
    error_frist_charge_status=1206,   // 领取首充奖励刷新
    #endregion

    #region 挖矿
    error_mining_index = 1301,              //挖掘层数错误
    error_mining_index_is_nothing = 1302,   //一次遭遇
    error_mining_is_going = 1303,           //挖矿中
    error_mining_reward_geted = 1304,       //奖励已经领取
    error_mining_finished = 1305,           //已经挖过该层
    error_mining_has_no_going = 1306,       //也没有挖矿
    error_mining_buy_num_error = 1307,      // 购买炸弹数量错误
    error_mining_sweep_is_max = 1308,      // 扫荡次数已达到最大值
    error_mining_sweepid = 1309,           // 扫荡层数不小于 当前关卡id
    error_mining_sweeep_not_finish = 1310, // 扫荡关卡状态数据错误
    error_mining_power_not_enough = 1311,  // 体力不足
    error_mining_sweep_reward_is_get = 1312,  // 扫荡状态已领取
    error_miming_sweep_has_no_boss = 1313, // 扫荡的关卡不是boss关卡 扫荡次数未更新 
    error_cannot_reset = 1314, // 不能重置，重置次数达到上限
    error_buy_sweep_index = 1315,              //挖掘层数错误
    error_sweep_has_not_open = 1316,      // 还没解锁

    /// <summary>
    /// 1317 still falls in the mining range after the blank line.
    /// </summary>
    error_bomb_isnot_enough = 1317,        // 炸弹数量不足
    #endregion

    #region 商城
    /// <summary>
    /// Named for mining but numbered in the shop range at 1401.
    /// </summary>
    error_mining_resources_not_enough=1401, 
    error_is_buyed_vip_gift=1402,    // 已购买 vip礼包
    error_buy_count_is_max=1403,     // 购买数量已达上限
    
    #endregion
    
    #region 福利活动
    error_charge_num_not_enough = 1501,         //充值次数不够
    error_cumulative_num_not_enough = 1502,     //累计登陆次数不够
    error_exchange_is_max = 1503,               //兑换次数全部被兑换
    error_is_buyed_fund=1504,                   // 已购买 基金
    error_has_not_buyed_fund=1505,              // 还没购买基金
    error_reward_is_geted = 1506,               // 已经领取
    error_server_fund_not_enough = 1507,        // 进度不足
    #endregion

    #region 任务
    error_task_taskid = 1601,     // 势力不存 
    error_task_status = 1602,     // 无法完成
    error_task_time_end = 1603,     // 已经结束
    #endregion

    #region 活动
    error_score_rewardid = 1701,  // 活动battle不存在 
    error_activity_not_open = 1702, // 活动未开启
    error_score_not_enough = 1703, // 活动点数不足
    error_has_get_reward = 1704,      // 已经领取宝箱奖励
    #endregion
    
    #region 工会
    /// <summary>
    /// Guild errors fill 1801 to 1848 with no gaps.
    /// </summary>
    error_permission_denied = 1801,             //权限不足
    error_player_has_union = 1802,              //玩家已经拥有工会
    error_union_name_conflict = 1803,           //工会名称冲突
    error_union_name_length = 1804,             //工会名称过长
    error_union_invalid_name = 1805,            //不合法字符
    error_not_find_union = 1806,                //未找到工会
    error_union_id = 1807,                      //工会编号错误
    error_union_has_joined = 1808,              //已经加入工会
    error_union_full_ask = 1809,                //工会人数已满
    error_union_has_asked = 1810,               //已发送申请
    error_not_has_union = 1811,                 //未加入工会
    /// <summary>
    /// Has no error_ prefix, and its value is 1812.
    /// </summary>
    president_cannot_leave = 1812,              //会长无法离开工会
    error_set_conditon = 1813,                  //设置加入条件
    error_has_not_this_meneber = 1814,          //工会中没有此人
    error_set_position = 1815,                  //设置职位信息
    error_position_max = 1816,                  //职位已达上限
    error_meneber_max = 1817,                   //工会人数已达上限
    error_has_give_request = 1818,             // 已发送过赠送请求
    error_not_has_this_psc_card = 1819,         // 卡牌不对
    error_not_has_give_request = 1820,        // 不存在赠送请求
    error_give_num = 1821,                     // 赠送颗数不对
    error_request_end_time = 1822,             // 请求赠送 时间过了
    error_cannot_get = 1823,                 // 赠送请求 不能领取
    error_is_max_give_num = 1824,             // 一键领取时已领取当日上限了
    error_request_get_max = 1825,             // 领取已达最大
    error_enter_union_cd = 1826,               // 进入工会CD中
    error_notic_has_invalid_name=1827,    // 邀请加入工会时玩家名无效
    error_has_watered=1828,                   // 已经浇水了
    error_Mature_is_full =1829,           // 大树已经成熟了
    error_has_Fertilizer =1830,           // 已经施肥了
    error_has_pick=1831,                       // 已经摘了
    error_has_not_mature=1832,              // 记得有没有成熟
    error_union_level_too_low=1833,         // 工会等级不够
    error_tree_is_max=1834,                 // 已经没有成熟度了
    error_honor_is_not_enough=1835,          // 荣誉值不足
    error_Launch_is_full=1836,                      // 灵药池已经饱满
    error_not_spar_num = 1837,                      //  没有赠送信息
    error_lanch_has_not_full=1838,                   //  灵药未饱满
    error_has_Coin =1839,                            // 已经投币了
    error_not_fertilize_num = 1840,                 // 还未施肥
    error_smelte_is_max=1841,                       // 已经达到 熔炼最大等级了 等级不可大于自己等级
    error_unionlevel_is_max = 1842, // 工会等级最高
    error_has_prayed=1843,                          //已祈祷过
    error_not_open =1844,                        // 还未开启
    error_boss_has_called=1845,                            // 在召唤boss
    error_boss_has_leave = 1846,                       //工boss没有召唤
    error_call_count_max=1847,                     //  召唤次数达到最大值
    error_battle_boss_cd = 1848,                   // 在boss挑战cd中
    #endregion

    #region 训练营
    // TrainingCamp
    error_onbattle_card = 1901,           // 不可作为训练卡
    /// <summary>
    /// The training camp range is 1901 to 1913, and 1901 is declared just above.
    /// </summary>
    error_has_pass_index=1902,        // 已经通关
    error_not_open_index=1903,        // 还未开启
    error_train_index=1904,            //  训练关未通关
    error_has_opened=1905,           // 已经开启
    error_max_resetcount=1906,       // 已经达到最大重置次数
    error_is_dead=1907,              // 卡牌死亡
    error_is_not_dead=1908,
    error_buff_not_exist=1909,        // buff不存在
    error_hp_is_full=1910,            // 生命已经满了
    error_mp_is_full=1911,            // mp已经满了
    error_rage_is_full=1912,        // 怒气已经满了
    error_cannot_sweep=1913,        // 不能扫荡
    #endregion

    #region 奇迹活动
    error_miracle_not_open=2001,     // 不在开放时间
    error_miracle_in_cd = 2002,     // 在Cd中
    error_has_no_boss=2003,         //  没有boss
    error_has_no_myboss=2004,     // 还有自己击杀的怪
    #endregion

    #region 护送系统
    /// <summary>
    /// Escort errors use 2101 to 2114. Nothing uses 2201 to 2300.
    /// </summary>
    error_convoy_not_exit=2101,     // 护送不在
    error_gadget_num_not_enough=2102, // 干扰次数不足
    error_not_can_gadget=2103,       // 自己护送时间小于目标玩家
    error_has_gadget=2104,          //  已被干扰
    error_not_player_convoy=2105,    //  找不到玩家的护送
    error_not_convoy_num=2106,      // 次数不足
    error_convoy_team_is_max=2107,    // 已达护送最大数
    error_cardlist_length=2108,     // 护送卡牌数不对
    error_card_not_exit=2109,       // 护送卡牌已被轮换
    error_not_gadget_num=2110,      //  劫持次数不足
    error_convoy_time_not_over=2111,  // 结束时间不到
    error_card_is_convoying = 2112, // 卡牌正在护送中
    error_cannot_gadget_yourself = 2113,  // 不能劫持自己
    error_convoy_is_finish=2114,       //  护送已经结束
    #endregion

    #region 运营
    error_operactivity_is_not_exist=2301,   // 运营不存在
    error_activity_is_end = 2302,           // 活动时间到了
    error_not_finish_target = 2303,         // 运营目标未达到
    error_reward_is_get=2304,               // 奖励已经领取
    error_month_card_end=2305,              // 月卡已结束
    #endregion
    #region
    /// <summary>
    /// Activity dungeon errors use 2401 to 2404 in a region with no label.
    /// </summary>
    error_activity_fuben_not_find=2401,     // 副本不存在
    error_no_fuben_free_num =2402,          // 没有免费次数了
    error_no_buy_counts =2403,              // 缺少购买次数
    error_activity_fuben_not_open = 2404, // 副本活动没有开启
    #endregion
}
