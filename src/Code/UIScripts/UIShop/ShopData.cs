using System.Collections.Generic;



/// <summary>
/// 商店数据
/// </summary>
public class ShopData
{
    /// <summary>
    /// Refreshes used today; the next refresh is priced by BuyCountCfg row refreshCountToDay + 1.
    /// </summary>
    public int refreshCountToDay = 0;
    /// <summary>
    /// 商店的物品
    /// </summary>
    public List<int> shopItems = new List<int>();

    /// <summary>
    /// 是否已购买
    /// </summary>
    public List<bool> itemSold = new List<bool>();

    /// <summary>
    /// 数据构造
    /// </summary>
    /// <param name="shopItems">在售商品列表</param>
    /// <param name="itemSold">以出售商品列表</param>
    /// <param name="refreshCountToDay">刷新次数</param>
    public ShopData(List<int> shopItems, List<bool> itemSold,int refreshCountToDay)
    {
        // The lists are stored by reference; shopItems and itemSold are parallel and indexed by
        // slot.
        this.shopItems = shopItems;
        this.itemSold = itemSold;
        this.refreshCountToDay = refreshCountToDay;
    }
}
