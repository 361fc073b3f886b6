/*
 * Builds bag requests and sends them through GameSocket on the Bag module, each tagged with a
 * GoodsCmd; the replies are handled by UIBagReception. Each request except the goods list shows
 * the waiting indicator first, and UIBagReception hides it when a reply arrives outside the
 * initial requests.
 */
using System.Collections.Generic;

public class UIBagRequest
{

    /// <summary>
    /// 请求物品列表
    /// </summary>
    public static void RequestGoodsList()
    {
        // The reply's goods replace the whole bag through SetGoodsData.
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.GET_GOOD_LSIT, null);
    }

    /// <summary>
    /// 售出物品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static void SellItem(int id, int count)
    {
        UIWaiting.Show();
        var request = new GoodsNetVo.SellGoodsCVo
        {
            sellGoods = new List<GoodsNetVo.SellGoodsCVo.SellGoods>
            {
                new GoodsNetVo.SellGoodsCVo.SellGoods(id,count)
            }
        };
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.SELL_GOOD, request);
    }

    /// <summary>
    /// 售出多个物品
    /// </summary>
    /// <param name="items"></param>
    public static void SellItem(List<GoodsSVo> items)
    {
        UIWaiting.Show();
        var request = new GoodsNetVo.SellGoodsCVo()
        {
            sellGoods = new List<GoodsNetVo.SellGoodsCVo.SellGoods>()
        };
        // Each entry sells its whole held count; for example, an item holding 12 sends (id, 12).
        // An empty list still sends a request with no goods.
        for (int i = 0, max = items.Count; i < max; i++)
        {
            request.sellGoods.Add(new GoodsNetVo.SellGoodsCVo.SellGoods(items[i].baseId, items[i].goodsNum));
        }
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.SELL_GOOD, request);
    }

    /// <summary>
    /// 使用物品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static void UseItem(int id, int count)
    {
        UIWaiting.Show();
        var request = new GoodsNetVo.UseGoodsCVo();
        request.itemId = id;
        request.count = count;
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.USE_GOOD, request);
    }

    /// <summary>
    /// 合成物品
    /// </summary>
    /// <param name="target"></param>
    /// <param name="count"></param>
    public static void SynthesisItem(int target, int count = 1)
    {
        // count defaults to 1. Red points and the success dialog come from the COMPOUND_GOOD reply
        // handler.
        UIWaiting.Show();
        var request = new GoodsNetVo.CompoundGoodsCVo
        {
            targetGoodsId = target,
            targetNum = count
        };
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.COMPOUND_GOOD, request);
    }
}
