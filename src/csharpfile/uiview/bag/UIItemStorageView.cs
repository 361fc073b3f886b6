/*
 * Details pane for the selected owned goods: icon, name, count, sell price, description, up to
 * three acquisition-route slots, and Use and Sell buttons. UpdateData fills it and RefreshData
 * updates the count. Use sends card-EXP items to the card library and drawings to the equip panel.
 * Other items, and Sell, open the SaleNum panel with a Bag2SaleNumVo that carries the SendType.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIItemStorageView : UIBagBaseView {

   private UITexture ItemImage;
   private UILabel ItemName;
   private UILabel ItemNum;
   private UILabel PriceVal;
   private UILabel PropsDescription;
   private GameObject BtnUse;
   private GameObject BtnSale;

   private GoodsSVo goodsVo;

   private UIScrollView descView;

   /// <summary>
   /// Fixed at three slots, Position0 to Position2, and filled in OnBindPanelElements.
   /// </summary>
   private List<UIBagJumpPositionsItem> jumpItems = new List<UIBagJumpPositionsItem>();

   public UIItemStorageView(UIBagPanel parent , GameObject go) : base(parent, go) { }

   protected override void OnBindPanelElements() {
      ItemImage = go.transform.Find("ItemImage").GetComponent<UITexture>();
      ItemName = go.transform.Find("ItemName").GetComponent<UILabel>();
      ItemNum = go.transform.Find("ItemNum").GetComponent<UILabel>();
      PriceVal = go.transform.Find("SellPrice/PriceVal").GetComponent<UILabel>();
      PropsDescription = go.transform.Find("Panel/PropsDescription").GetComponent<UILabel>();
      descView = GameObjectUtil.FindChildComponent<UIScrollView>(go, "Panel");
      for (int i = 0; i < 3; i++) {
         jumpItems.Add(new UIBagJumpPositionsItem(GameObjectUtil.FindChildGO(go.transform, "ActivePositions/Position" + i)));
      }

      BtnUse = go.transform.Find("BtnUse").gameObject;
      MyEventListener.Get(BtnUse).onClick = delegate (GameObject g) {
         // Reads the goodsVo last passed to UpdateData.
         if (goodsVo.Cfg.childType == EChildItemType.CardEXP) {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardLibrary);
         }
         else if (goodsVo.Cfg.childType == EChildItemType.Drawing) {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Equip);
         }
         else {
            PostMessage(SendType.Use);
         }
      };

      BtnSale = go.transform.Find("BtnSale").gameObject;
      MyEventListener.Get(BtnSale).onClick = delegate (GameObject g) {
         PostMessage(SendType.Sell);
      };
   }

   private void PostMessage(SendType type) {
      Bag2SaleNumVo vo = new Bag2SaleNumVo();
      vo.type = type;
      vo.goods = goodsVo;
      MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SaleNum, new PanelData(vo));
   }
   public void UpdateData(GoodsSVo vo) {
      goodsVo = vo;
      if (vo == null) {
         HideView();
         return;
      }
      ShowView();
      ItemImage.mainTexture = AssetMgr.LoadIcon(vo.Cfg.icon);
      ItemName.text = vo.Cfg.name;
      ItemNum.text = vo.goodsNum.ToString();
      PriceVal.text = vo.Cfg.price.ToString();
      PropsDescription.text = vo.Cfg.description;
      ScrollViewUtil.ResetPositionToTop(descView);
      // Use is shown when canUse is 0 and Sell when canSell is 1.
      BtnUse.SetActive(vo.Cfg.canUse == 0);
      BtnSale.SetActive(vo.Cfg.canSell == 1);
      List<GotoCfg> gotoCfgs = vo.Cfg.OutputCfg;
      // Routes fill the slots in order and unused slots are hidden. With 2 routes, slots 0 and 1
      // are filled and slot 2 is hidden; a fourth route has no slot.
      for (int i = 0; i < jumpItems.Count; i++) {
         if (i < gotoCfgs.Count) {
            jumpItems[i].UpdateItem(gotoCfgs[i]);
         }
         else {
            jumpItems[i].go.SetActive(false);
         }
      }
   }

   public void RefreshData() {
      // Hides the pane once the goods is no longer in the bag. Otherwise the count comes from the
      // stored goodsVo rather than a fresh lookup.
      if (goodsVo == null || UIBagDataMgr.instance.GetItemByCfgID(goodsVo.baseId) == null) {
         HideView();
         return;
      }
      ItemNum.text = goodsVo.goodsNum.ToString();
   }

   public override void Dispose() {
      base.Dispose();
      if(ItemImage)
         ItemImage.mainTexture = null;
   }
}
