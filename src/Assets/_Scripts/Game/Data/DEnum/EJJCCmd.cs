using UnityEngine;

public enum EJJCCmd
{
    /// <summary>
    /// Values start at 2, so casting 1 gives an unnamed value.
    /// </summary>
    SET_CARD_POS = 2, //2 1-3四个卡牌的位置
    START_MATCHING = 3, //3 开始匹配
    GET_ARENA_INFO = 4, //4 获取竞技场信息
    GET_DALIY_REWATD = 5, //5 获取每日奖励
    GET_ARENA_RANK = 6, //6 获取排行榜
    SHARE_BATTLE_VIDEO = 7, //7 录像分享
    PUSH_MATCHING_RESULT = 10001
}
