using UnityEngine;

public enum EJJCRankCmd
{
    GET_RANKARENAINFO = 1,			//获取排位信息
    GET_ROLE_INFO = 2,				//排位赛界面玩家信息
    FIGHT = 3,					    //开始攻打
    SWEEP = 4,					    //快速扫荡
    GET_REWARD = 5,				    //领取竞技场奖励
    BUY_BATTLE_COUNTS = 6,			//购买战斗次数
    /// <summary>
    /// Here GET_ARENA_RANK and SHARE_BATTLE_VIDEO are 7 and 8, but in EJJCCmd they are 6 and 7. Do
    /// not cast between the two enums.
    /// </summary>
    GET_ARENA_RANK = 7,			    //获得竞技场排行
    SHARE_BATTLE_VIDEO = 8,        //分享录像
}
