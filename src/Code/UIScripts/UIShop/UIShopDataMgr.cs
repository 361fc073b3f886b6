/*
 * Singleton cache of per-shop ShopData and of bought VIP gift IDs. Network replies feed it through
 * SetData and SetIsBuy, and each of these posts a message for open views. ContainsKey doubles as a
 * lazy loader that requests missing shop data. The constructor registers the instance with
 * DisposeDataMgr so that Dispose can clear both collections.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 商店数据管理
/// </summary>
public class UIShopDataMgr : PureSingleton<UIShopDataMgr>, IDispose
{
    /// <summary>
    /// 商店数据
    /// </summary>
    internal Dictionary<ShopType, ShopData> allShopData = new Dictionary<ShopType, ShopData>();
    /// <summary>
    /// 已购买过的vip礼包ID
    /// </summary>
    internal List<int> VIPGiftBuyID = new List<int>();

    /// <summary>
    /// 下一刷新时间
    /// </summary>
    public string nextRefreshTime
    {
        get
        {
            var nowDt = TimerUtils.GetServerTime();
            var times = WorldRule.shop_refresh_times;
            // Hours are compared in list order. For example, with 0, 6, 12, 18 at 13:xx the 12–18
            // slot matches and 18:00 is returned; at 20:xx nothing matches and the result wraps to
            // 00:00. The list needs at least one entry.
            for (int i = 0; i  < times.Count - 1; i++)
            {
                if (nowDt.Hour >= times[i] && nowDt.Hour < times[i + 1])
                    return string.Format("{0:D2}", times[i + 1]) + ":00";
            }
            return string.Format("{0:D2}",times[0]) + ":00";
        }
    }

    public UIShopDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(UIShopNetVo.GetShopInfoSVo vo)
    {
        CheckData(vo);
        ShopData data = new ShopData(vo.goods, vo.isSold, vo.refreshCountToDay);
        if (allShopData.ContainsKey(vo.shopType))
            allShopData[vo.shopType] = data;
        else
            allShopData.Add(vo.shopType, data);
        MessageCenter.PostMessage(EMessage.Shop_Refresh_Data, vo.shopType);
    }

    /// <summary>
    /// 检查数据
    /// </summary>
    private void CheckData(UIShopNetVo.GetShopInfoSVo vo)
    {
        // Removes each zero shop ID together with its sold flag, recursing until none remain. For
        // example, goods 5,0,7,0 with flags F,T,F,F become 5,7 with F,F, and later positions shift
        // down.
        int index = vo.goods.FindIndex((a) => { return a == 0; });
        if (index == -1) return;
        vo.goods.RemoveAt(index);
        vo.isSold.RemoveAt(index);
        CheckData(vo);
    }

    /// <summary>
    /// 是否已包含某商店数据
    /// </summary>
    public bool ContainsKey(ShopType key)
    {
        bool b = allShopData.ContainsKey(key);
        if (!b)
        {
            UIShopRequest.GetShopInfo(key);
        }
        return b;
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    internal void SetIsBuy(ShopType shopType, int index)
    {
        // The shop must already be cached and index must lie within its list.
        allShopData[shopType].itemSold[index] = true;
        MessageCenter.PostMessage(EMessage.Shop_BuyItem_Success, shopType, index);
    }
    /// <summary>
    /// 已购买的vip礼包
    /// </summary>
    internal void SetVIPGift(List<int> buy)
    {
        VIPGiftBuyID = buy;
    }

    public void Dispose()
    {
        allShopData.Clear();
        VIPGiftBuyID.Clear();
    }
}
