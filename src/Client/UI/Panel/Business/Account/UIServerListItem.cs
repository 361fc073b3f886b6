/*
 * A single server row: Awake caches the ServerName label, and SetData stores the server and shows
 * its decorated name.
 */
using UnityEngine;

public class UIServerListItem : MonoBehaviour
{
    public ServerVo vo { get; private set; }

    //服务器名字
    UILabel serverNameLabel;

    void Awake()
    {
        serverNameLabel = transform.Find("ServerName").GetComponent<UILabel>();
    }

    public void SetData(ServerVo mVo)
    {
        vo = mVo;
        serverNameLabel.text = PureSingleton<ServerListDataMgr>.instance.GetToServerName(vo);
    }
}
