/*
 * Wires the login panel's callbacks to the message center and the connection flow. The observers
 * subscribe and unsubscribe the same two handlers. The login click sends users without an account
 * to the account view. It ignores the click when no server is chosen or the chosen server has
 * state 0. Otherwise it connects and remembers the server name.
 */
using UIFramework;
using UnityEngine;

public class UILoginLogic : UIBaseLogic<UiLoginPanel> {
	protected override void InitPanel() {
        panel.AddObserver = () => {
            MessageCenter.AddMessage(EMessage.Login_Close_Server_List, CloseServerList);
            MessageCenter.AddMessage(EMessage.Login_Account_Success, panel.OnLoginSuccess);
        };
        panel.RemoveObserver = () => {
            MessageCenter.RemoveMessage(EMessage.Login_Close_Server_List, CloseServerList);
            MessageCenter.RemoveMessage(EMessage.Login_Account_Success, panel.OnLoginSuccess);
        };

        panel.OnLoginClick = go => {
            if (!PureSingleton<UIAccountMgr>.instance.hasAccount) {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
                return;
            }
            var curServerVo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
            if (curServerVo == null || curServerVo.state == 0) {
                return;
            }
            GameConnect.ConnectToServer();
            // The saved name is what ServerListDataMgr.curServerVo matches on the next time no
            // server has been picked yet.
            SettingData.setting.serverName = PureSingleton<ServerListDataMgr>.instance.curServerVo.name;
            SettingData.SaveUserSetting();
        };

        panel.OnSwitchAccount = go => {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginAccount);
        };
    }

	private void CloseServerList() {
		panel.CloseServerList();
	}

	private void OnVersionOK(){
	}
}
