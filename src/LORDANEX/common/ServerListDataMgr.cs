/*
 * Holds the parsed server list and the selected server. curServerVo returns null while no list
 * exists. Otherwise it resolves the selection once: the saved server name first, then the first
 * recommended server, then the first kept server. The result is cached until set. GetToServerName
 * builds the label shown for a server from its state and load.
 */
using System.Collections.Generic;

public class ServerListDataMgr : PureSingleton<ServerListDataMgr>
{
    ServerVo _curServerVo;

    public ServerListVo serverListVo { get; set; }

    public List<ServerVo> serverList { get; set; }

    // 已获取服务器列表
    public bool updateServerResult { get { return serverList != null && serverList.Count > 0; } }

    // 当前选择服务器
    public ServerVo curServerVo
    {
        get
        {
            if (serverList == null)
            {
                return null;
            }
            if (_curServerVo == null)
            {
                string serverName = SettingData.setting.serverName;
                // The loop never stops early, so if names repeat, the last match wins.
                serverList.ForEach(temp =>
                {
                    if (temp.name == serverName)
                    {
                        _curServerVo = temp;
                    }
                });
            }
            if (_curServerVo == null && serverListVo.recommend.Count > 0)
            {
                _curServerVo = serverListVo.recommend[0];
            }

            if (_curServerVo == null && serverList.Count > 0)
            {
                _curServerVo = serverList[0];
            }
            return _curServerVo;
        }
        set
        {
            _curServerVo = value;
        }
    }

    public string GetToServerName(ServerVo serverVo)
    {
        if (serverVo != null)
        {
            // 维护状态
            string quyu = serverVo.state == 0 ? Language.text("ui_login_whz") : Language.text("ui_login_zc");
            float maxPercent = 0f;
            if (serverVo.maxconnections != 0)
            {
                maxPercent = (float)(serverVo.connections) / (float)(serverVo.maxconnections);
            }

            // Example: 80 of 100 connections gives 0.8, which is not below 0.8, so the second
            // label is used; 79 gives the first label. A zero maximum counts as 0.
            string status = serverVo.state == 0 ? string.Empty : maxPercent < 0.8f ? Language.text("ui_login_lc") : Language.text("ui_login_bm");

            return quyu + serverVo.name + status;
        }
        // A null server gets the same text as the state-0 prefix.
        return Language.text("ui_login_whz");
    }
}
