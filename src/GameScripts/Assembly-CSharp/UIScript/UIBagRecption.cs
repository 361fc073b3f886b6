/// <summary>
/// Routes bag replies from the server, keyed by GoodsCmd, into UIBagDataMgr and MessageCenter. Each
/// case parses the JSON into its reply type, updates bag data where needed, and posts red-point and
/// UI messages. In the compound, goods-list, sell and use cases a failed result code shows a tip
/// through NetResultCode and returns. The goods-list reply also calls GameInitRequest.Reception
/// after the bag is filled.
/// </summary>
public class UIBagReception : NetBaseReception<UIBagReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // During the initial request phase the waiting indicator is left up; otherwise any bag
        // reply hides it.
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch (mCmd)
        {
            case (int)GoodsCmd.ADD_GOOD:
                var addGood = json.ToObject<GoodsSVo>();

                UIBagDataMgr.instance.AddItem(addGood);

                // The bag red point is rechecked only when the added id is a synthesizable item
                // according to ItemCfgHelper.
                if (ItemCfgHelper.instance.IsCanSynItem(addGood.baseId))
                {
                    MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                }
                MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
                break;
            case (int)GoodsCmd.CHANGE_NUM:
                var changeNum = json.ToObject<GoodsNetVo.GoodsChangeSVo>();

                UIBagDataMgr.instance.ChangeNum(changeNum.goodsId, changeNum.goodsNum, changeNum.wayType);

                if (ItemCfgHelper.instance.IsCanSynItem(changeNum.goodsId))
                {
                    MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                }
                MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
                break;
            case (int)GoodsCmd.COMPOUND_GOOD:
                var compoundGood = json.ToObject<GoodsNetVo.CompoundGoodsSVo>();

                // A failed compound returns after the tip, so no red-point checks or success
                // dialog follow.
                if (compoundGood.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(compoundGood.result);
                    return;
                }

                MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
                MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);

                MessageCenter.PostMessage(EMessage.Bag_OnCompound);
                UIDialog.Show("ui_bag_CompoundSuccess");
                break;
            case (int)GoodsCmd.GET_GOOD_LSIT:
                var getGoodList = json.ToObject<GoodsNetVo.GoodsListSVo>();
                if (getGoodList.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(getGoodList.result);
                    return;
                }
                MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
                // A null goods list becomes empty inside SetGoodsData, so startup continues even
                // with no goods.
                UIBagDataMgr.instance.SetGoodsData(getGoodList.goods);

                GameInitRequest.Reception();
                break;
            case (int)GoodsCmd.SELL_GOOD:
                var sellGood = json.ToObject<GoodsNetVo.SellGoodsSVo>();
                if (sellGood.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(sellGood.result);
                    return;
                }
                // This message lets UISaleNumLogic close the quantity panel.
                MessageCenter.PostMessage(EMessage.Bag_Item_Sell_Success);
                break;
            case (int)GoodsCmd.USE_GOOD:
                var useGood = json.ToObject<GoodsNetVo.UseGoodsSVo>();
                // Bag_Item_Use_Success is posted before the result is checked, so listeners such
                // as UISaleNumLogic close the quantity panel even when the use fails.
                MessageCenter.PostMessage(EMessage.Bag_Item_Use_Success);
                if (useGood.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(useGood.result);
                    return;
                }
                break;
            case (int)GoodsCmd.DELETE_GOOD:
                var deleteGoods = json.ToObject<GoodsNetVo.DeleteGoodsSVo>();
                // Deletion goes through RemoveItem, which zeroes currency mirrors and posts
                // refresh messages. BuyAccelerate is posted for every delete.
                UIBagDataMgr.instance.RemoveItem(deleteGoods.deleteId, deleteGoods.wayType);
                if (ItemCfgHelper.instance.IsCanSynItem(deleteGoods.deleteId))
                {
                    MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                }
                MessageCenter.PostMessage(EMessage.BuyAccelerate);
                break;
        }
    }
}
