public enum ERoleCmd
{
    /// <summary>
    /// Requests run from 1 to 13, with no 0.
    /// </summary>
    CREATE_PLAYER = 1,      //创建角色
    PING = 2,                //刷新时间

    ENTER_MAIN_SCENE =3,        //进入主城   
    NOTIFY_LOGIN_UDLINE =4,     //异地登录    
    BUY_POWER_MAX = 5, // 购买体力

    REQUEST_ADD_POWER = 6, // 领取体力

    CHANGE_PLAYER_NAME = 7, // 改在角色名

    CHANGE_HEAD_ICON = 8, //改变头像

	SAVE_GUIDE = 9, // 保存新手引导

    /// <summary>
    /// 重连
    /// </summary>
    CHONG_LIAN = 10,
    CHARGE_CHECK = 11,

    CHANGE_TITLE = 12,

    REQUEST_ADD_COUPON = 13, // 领取副本卷

    /// <summary>
    /// Numbered from 10001, like the PUSH_ members of EFriendCmd and EmailCmd.
    /// </summary>
    ROLE_PARAM_CHANGE = 10001  //玩家属性变动
}
