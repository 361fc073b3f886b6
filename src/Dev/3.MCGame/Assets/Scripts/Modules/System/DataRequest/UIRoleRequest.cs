/*
 * Static helpers that build client payloads and send them on the Role module through GameSocket.
 * Each reply comes back to UIRoleReception under the same ERoleCmd. Requests whose reply branch
 * calls UIWaiting.Hide show the waiting indicator here. Ping and the timed power and coupon
 * requests do not.
 */
using UnityEngine;
using UIRoleNetVo;
using UIFramework;

public class UIRoleRequest
{
    public static void ResetConnect()
    {
        // The indicator is shown before sending, and the CHONG_LIAN reply hides it on either
        // outcome. The payload reads PlayerData.playerVo.guid, so the player record must already
        // be set.
        UIWaiting.Show();
        ChongLianCVo chongLianCVo = new ChongLianCVo
        {
            playerId = PlayerData.playerVo.guid
        };
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHONG_LIAN, chongLianCVo);
    }

    public static void CreateRole(int cardId, string icon, string name)
    {
        CreatePlayerCVo cPlayerCVo = new CreatePlayerCVo
        {
            startCardId = cardId,
            icon = icon,
            name = name
        };
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CREATE_PLAYER, cPlayerCVo);
        // The indicator is shown after sending. The CREATE_PLAYER reply hides it.
        UIWaiting.Show();
    }

    /// <summary>
    /// 服务器心跳
    /// </summary>
    public static void Ping()
    {
        // The reply stores the server time that the power and coupon timers measure their delays
        // against.
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.PING);
    }

    /// <summary>
    /// 进入主场景
    /// </summary>
    public static void EnterMainScene()
    {
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.ENTER_MAIN_SCENE);
    }

    /// <summary>
    /// This overload sends nothing to the server; it only posts an Open_View message for the
    /// CreateRole panel.
    /// </summary>
    public static void CreateRole()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateRole);
    }

    public static void BuyPower()
    {
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.BUY_POWER_MAX);
        UIWaiting.Show();
    }

    public static void AddPower()
    {
        // The timer in UIRoleReception calls this, and the reply schedules the next call, forming
        // a cycle.
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.REQUEST_ADD_POWER);
    }

    /// <summary>
    /// 修改玩家头像
    /// </summary>
    /// <param name="icon"></param>
    public static void ChangePlayerIcon(string icon)
    {
        UIWaiting.Show();
        ChangePlayerIconCVo svo = new ChangePlayerIconCVo();
        svo.icon = icon;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHANGE_HEAD_ICON, svo);
    }

    /// <summary>
    /// 修改玩家称号
    /// </summary>
    /// <param name="title"></param>
    public static void ChangePlayerTitle(string title)
    {
        UIWaiting.Show();
        ChangePlayerTitleCVo svo = new ChangePlayerTitleCVo();
        svo.title = title;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHANGE_TITLE, svo);
    }

    /// <summary>
    /// 修改玩家名字
    /// </summary>
    /// <param name="name"></param>
    public static void ChangePlayerName(string name)
    {
        UIWaiting.Show();
        ChangePlayerNameCVo svo = new ChangePlayerNameCVo();
        svo.name = name;
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.CHANGE_PLAYER_NAME, svo);
    }

    /// <summary>
    /// 保存新手引导
    /// </summary>
    /// <param name="vlaue"></param>
    public static void SaveGuide(string vlaue)
    {
        // No waiting indicator is shown, and no reply branch for SAVE_GUIDE appears in
        // UIRoleReception.
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.SAVE_GUIDE, new SaveGuideIdCVo()
        {
            guide = vlaue
        });
    }

    public static void AddCoupon()
    {
        // The coupon counterpart of AddPower, re-sent by the reception timer.
        GameSocket.SendMessage(ENetModule.Role, (int)ERoleCmd.REQUEST_ADD_COUPON);
    }
}
