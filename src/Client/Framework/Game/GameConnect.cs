/*
 * Pumps the game socket every frame and handles lost or failed connections. An IOException from
 * the socket triggers Relogin, which clears the protocol map, sets isResetConnect, disconnects and
 * shows a dialog whose confirm button calls ConnectToServer. ConnectToServer starts connecting to
 * the selected server. The outcome comes back through NotifyConnectionResult, which passes it to
 * ConnectionResult one frame later. That method either restores an existing player or starts a
 * fresh login, then clears the flag.
 */
using UIFramework;
using UnityEngine;

public class GameConnect {
    public static bool isResetConnect;

	public static void Update() {
        try {
		    GameSocket.Instance.Update();
        } catch (System.IO.IOException exp) {
			Debug.Log ("数据包出错，重新登陆:" + exp.Message);
			Relogin ();
        }
	}
	
	public static void LoginFail(){
		UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm",ConnectToServer);
	}

	public static void Relogin() {
        // 清理协议map
        GameSocket.Instance._clientDataDic.Clear();
        isResetConnect = true;
        GameSocket.Instance.Disconnect();
        UIWaiting.Hide();
        UIDialog.ShowOneBtn("ui_connect_break", "ui_Confirm",ConnectToServer);
    }

    public static void ConnectToServer() {
        UIWaiting.Show();
        var curServerVo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
        if (curServerVo != null) {
            GameSocket.Instance.BeginConnect(curServerVo.ip, curServerVo.port);
        }
    }

    public static void NotifyConnectionResult(bool result, string why) {
        // The why text is dropped here. Only the bool is handed to the timer, which delivers it to
        // ConnectionResult after one frame.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, ConnectionResult, false, result);
    }

    private static void ConnectionResult(bool result) {
        if (result) {
            Debug.Log("连接成功");
            UIWaiting.Hide();
            // The reconnect path is taken only when Relogin set the flag and player data is still
            // loaded; otherwise the client logs in from scratch.
            if (isResetConnect && PlayerData.playerVo != null) {
                UIRoleRequest.ResetConnect();
            } else {
                if (!SDK.isMyAccount) {
                    UILoginMgr.Login();
                }
                else {
                    UILoginMgr.Login();
                }               
            }
            isResetConnect = false;
        }
        else {
            UIWaiting.Hide();
            // A retry button is offered only while in game; before that, the dialog just closes.
            if (UIMainCityDataMgr.isGameing) {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", ConnectToServer);
            } else {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm");
            }
        }
    }
}
