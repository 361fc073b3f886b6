/*
 * Static login entry points. Login and Logout forward to the account request. CompelLogout sets
 * logoutState, clears the in-game flag and disconnects. It then exits battle or destroys all
 * panels and loads the Login scene, after which BackMainFinish stops music and clears data, dialog
 * text and every timer.
 */
using battle;
using UIFramework;
using UnityEngine;

public class UILoginMgr
{
    public static bool logoutState = false;

    public static void Login()
    {
        UIAccountRequest.LoginToServer();
    }

    public static void Logout()
    {
        UIAccountRequest.LoginOut();
    }

    /// <summary>
    /// 强制注销
    /// </summary>
    public static void CompelLogout()
    {
        logoutState = true;
        UIMainCityDataMgr.isGameing = false;
        GameSocket.Instance.Disconnect();
        if (PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
        {
            HBattleExitUtil.ExitBattle();
        }
        else
        {
            UIManager.Instance.DestoryAllPanel(true);
            PureSingleton<LoadLevelMgr>.instance.LoadLevelAsync("Login", BackMainFinish);
        }
    }

    public static void BackMainFinish()
    {
        SoundMgr.instance.StopBgSound();
        PureSingleton<DisposeDataMgr>.instance.ClearAll();
        UIDialog.RemoveAllText();
        TimerBaseManager<TimerManager>.instance.RemoveAllHandler();
    }
}
