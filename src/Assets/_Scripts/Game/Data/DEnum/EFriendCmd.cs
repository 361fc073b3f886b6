using UnityEngine;

public enum EFriendCmd
{
    /// <summary>
    /// Requests run from 1 to 16 and pushes start at 10001. 0 has no name.
    /// </summary>
    FRIEND_ADD = 1,			//添加好友	1-3 所有好友操作
    FRIEND_LIST = 2,			//好友列表
    WAIT_ACCEPT_LIST = 3,	//待处理列表
    FRIEND_RECOMMEND = 4,	//推荐好友		
    REPLY_ASK = 5,	//回复请求 1-同意 2-拒绝
    FRIEND_REMOVE = 6,	//删除好友
    FRIEND_GIVE_STRENGTH = 7,	//赠送体力
    ONEKEY_GIVE = 8,	//一键赠送
    FRIEND_SEARCH_PLAYER = 9,	//查询玩家
    FRIEND_PK = 10,	            //好友切磋
    HANDLE_PK = 11,	            //处理pk请求
    ASSIST_CARD = 12,            //上传助战卡牌		
    GET_ASSIST_CARD = 13,        //获得助战
    GET_MY_ASSIST_CARD = 14,     //获得自己的助战卡牌
    DOWN_MY_ASSIST_CARD = 15,    //下载自己的卡牌
    GET_ASSIST_REWARD = 16,	    //领取助战收益
    /// <summary>
    /// 10001 to 10005 are also used by EmailCmd and ERoleCmd, so the integer alone does not say
    /// which enum it belongs to.
    /// </summary>
    PUSH_REPLY_RESULT = 10001,
    Push_Removed = 10002,
    PUSH_ADD_ASK = 10003,
    PUSH_ADD_FRIEND = 10004,
    PUSH_RECIEVE_PK = 10005,
}
