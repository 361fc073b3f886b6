/*
 * Builds the server list the first time it is shown. ShowServerList clears the grid, adds one item
 * per server from the prefab, lays them out and wraps them in a UIGroup with the current server
 * preselected. Clicking an item makes that server current and posts the close message. Clicking
 * the mask only posts the close message.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIServerListView : MonoBehaviour
{
    UIGrid uiGrid;
    List<ServerVo> serverList;
    List<UIServerListItem> itemList;

    UIGroup uiGroup;

    void Awake()
    {
        uiGrid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        MyEventListener.Get(transform.Find("Mask").gameObject).onClick = go => OnClickServerList();
    }

    public void ShowServerList()
    {
        // The list is built only once; later calls keep the items from the first build.
        if (serverList != null) return;
        GameObjectUtil.DestroyChildren(uiGrid.gameObject, true);
        serverList = PureSingleton<ServerListDataMgr>.instance.serverList;

        //生成列表
        itemList = new List<UIServerListItem>();
        serverList.ForEach(vo =>
        {
            GameObject go = GameObjectUtil.AddUIChild(uiGrid.gameObject, "UI_Login/PART_ServerPrefab");
            UIServerListItem listItem = go.AddComponent<UIServerListItem>();
            listItem.SetData(vo);
            itemList.Add(listItem);
        });

        uiGrid.repositionNow = true;

        //默认选择
        uiGroup = new UIGroup(GameObjectUtil.ToGameObject<UIServerListItem>(itemList), null, OnGroupUnitClick);
        // FindIndex gives -1 when the current server is not in the list, and the clamp turns that
        // into 0, the first item.
        int index = Mathf.Clamp(itemList.FindIndex(item => item.vo == PureSingleton<ServerListDataMgr>.instance.curServerVo), 0, itemList.Count - 1);
        uiGroup.Change(index);

    }

    public bool OnGroupUnitClick(int index)
    {
        // The group index lines up with serverList because the items were created in that order.
        PureSingleton<ServerListDataMgr>.instance.curServerVo = serverList[index];
        OnClickServerList();
        return true;
    }

    void OnClickServerList()
    {
        MessageCenter.PostMessage(EMessage.Login_Close_Server_List);
    }
}
