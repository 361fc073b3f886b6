/// <summary>
/// Singleton cache for workshop server responses: each handler stores its response and posts a
/// message so open views can reload from the cached fields. The constructor registers the instance
/// with DisposeDataMgr. The Refresh methods replace one machine inside friendInfo, so
/// GetFriendWorkShop must have stored it first. A friend workshop is matched by the player id of
/// its first machine, the machine by id, and Refresh_Friend_Machine is posted with both ids.
/// </summary>
public class UIWorkShopDataMgr:PureSingleton<UIWorkShopDataMgr>,IDispose {
    internal UIWorkShopNetVo.GetWorkShopInfoSVo workShopInfo;
    internal UIWorkShopNetVo.GetFriendWorkShopListSVo friendInfo;
    internal UIWorkShopNetVo.GetRecordSVo recordInfo;
	internal bool isFriend = false;
	internal int MachineID;

    public UIWorkShopDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    // 1.请求工坊
    public void GetWorkShop(UIWorkShopNetVo.GetWorkShopInfoSVo vo)
    {
        workShopInfo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.WorkShop);
    }

    // 2.请求好友工坊
    public void GetFriendWorkShop(UIWorkShopNetVo.GetFriendWorkShopListSVo vo)
    {
        friendInfo = vo;
        MessageCenter.PostMessage(EMessage.Refresh_Friend);
    }

    
    // 3.帮助
    public void RefreshHelpFriendPanel(UIWorkShopNetVo.MachineVo vo)
    {
        for (int i = 0; i < friendInfo.frientWorkShops.Count; i++)
        {
            if (friendInfo.frientWorkShops[i].machineList[0].playerId == vo.playerId)
            {
                int index = friendInfo.frientWorkShops[i].machineList.FindIndex(a => a.machineId == vo.machineId);
                friendInfo.frientWorkShops[i].machineList[index] = vo;
                // vo is the object just stored in the list, so adding the local player's guid here
                // also updates the cached machine.
                vo.helpedPlayerList.Add(PlayerData.playerVo.guid);
                MessageCenter.PostMessage(EMessage.Refresh_Friend_Machine, vo.playerId, vo.machineId);
			
				// Posted once per matching workshop, after the machine refresh.
				MessageCenter.PostMessage(EMessage.Refresh_HelpTimess);
            }
        }
    }
	
	// 偷取
	public void RefreshStealFriendPanel(UIWorkShopNetVo.MachineVo vo)
	{
		for (int i = 0; i < friendInfo.frientWorkShops.Count; i++)
		{
			if (friendInfo.frientWorkShops[i].machineList[0].playerId == vo.playerId)
			{
				int index = friendInfo.frientWorkShops[i].machineList.FindIndex(a => a.machineId == vo.machineId);
				friendInfo.frientWorkShops[i].machineList[index] = vo;
				vo.stealedPlayerList.Add(PlayerData.playerVo.guid);
				MessageCenter.PostMessage(EMessage.Refresh_Friend_Machine, vo.playerId, vo.machineId);
			}
		}
	}
	
	
	/// <summary>
	/// Same replacement as the help and steal variants, without recording the local player on the
	/// machine.
	/// </summary>
	public void RefreshFriendPanel(UIWorkShopNetVo.MachineVo vo)
	{
		for (int i = 0; i < friendInfo.frientWorkShops.Count; i++)
		{
			if (friendInfo.frientWorkShops[i].machineList[0].playerId == vo.playerId)
			{
				int index = friendInfo.frientWorkShops[i].machineList.FindIndex(a => a.machineId == vo.machineId);
				friendInfo.frientWorkShops[i].machineList[index] = vo;
				MessageCenter.PostMessage(EMessage.Refresh_Friend_Machine, vo.playerId, vo.machineId);
			}
		}
	}

    // 8.获取工坊记录
    public void GetWorkShopRecord(UIWorkShopNetVo.GetRecordSVo vo)
    {
        // Stored before Open_View is posted, so the cached record is in place when the panel
        // opens.
        recordInfo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.WorkShop_Event);
    }

    public void Dispose()
    {
	}
	
	private int trash;
	public int Trash
	{
		get
		{
			if (trash == 0)
			{
				return 0;
			}
			return trash;
		}
	}
}
