/// <summary>
/// Static senders for workshop requests. Each shows the UIWaiting overlay and sends a WORK_SHOP
/// message whose sub-command number matches the numbered comment above the method. Requests that
/// take arguments wrap them in the matching CVo payload. UIWorkShopDataMgr has methods under the
/// same numbered comments for the replies to requests 1, 2 and 8.
/// </summary>
public class UIWorkShopRequest
{
	// 1.请求工坊
	public static void GetMyWorkShop()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 1);
	}
	
	// 2.请求好友工坊
	public static void GetFriendWorkShop()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 2);
	}
	
	// 3.生产/合成
	public static void Production(int itemID, int MachineID)
	{
		UIWaiting.Show();
		UIWorkShopNetVo.ProductionCVo vo = new UIWorkShopNetVo.ProductionCVo ();
		vo.itemId = itemID;
		vo.machineId = MachineID;
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 3, vo);
	}

	// 4.加速
	public static void AddSpead(long playID, int MachineID)
	{
		UIWaiting.Show();
		// Acceleration and pickup name the owner's player id as well as the machine id, matching
		// how UIWorkShopDataMgr finds a machine by player, then by machine id.
		UIWorkShopNetVo.AccelerateCVo vo = new UIWorkShopNetVo.AccelerateCVo();
		vo.machineId = MachineID;
		vo.playerId = playID;
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 4, vo);
	}

	// 5.收取
	public static void PickUp(long playID, int MachineID)
	{
		UIWaiting.Show();
		UIWorkShopNetVo.PickupCVo vo = new UIWorkShopNetVo.PickupCVo();
		vo.playerId = playID;
		vo.machineId = MachineID;
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 5, vo);
	}

	// 6.购买加速道具
	public static void BuyAccelerate(int num)
	{
		UIWaiting.Show();
		UIWorkShopNetVo.BuyAccelerateItemCVo vo = new UIWorkShopNetVo.BuyAccelerateItemCVo();
		vo.buyNum = num;
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 6, vo);
	}

	// 7.烹饪
	public static void MakeFood(int item1, int item2, int addExp, int addPer)
	{
		// Both item ids may be equal, since the panel allows the same item in both slots.
		UIWaiting.Show();
		UIWorkShopNetVo.MakeFoodCVo vo = new UIWorkShopNetVo.MakeFoodCVo();
		vo.itemId1 = item1;
		vo.itemId2 = item2;
		vo.addCookExp = addExp;
		vo.addSuccessRatio = addPer;
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 7, vo);
	}

	// 8.获取工坊记录
	public static void GetWorkShopEvent()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORK_SHOP, 8);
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
