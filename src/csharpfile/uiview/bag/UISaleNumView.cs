/*
 * Quantity dialog for selling or using goods, opened with a Bag2SaleNumVo. InitData records the
 * mode and the goods, then resets the quantity to 1. Buttons are wired in AddDelegate to the
 * public On* delegate fields. Because the field values are copied into the listeners at that
 * point, assignments made to those fields afterwards do not reach the buttons.
 */
using UnityEngine;
using UIFramework;

public class UISaleNumView : UIBasePanel {

   private SendType _sendType;
   public SendType sendType {
      get { return _sendType; }
      private set {
         // The unit-price row is shown only in Sell mode.
         Univalent.SetActive(value == SendType.Sell);
         _sendType = value;
      }
   }

   public GoodsSVo vo{ get; private set; }

   private UILabel ItemName;
   private UITexture Icon;
   private UILabel ThisNum;
   private UILabel Gold;
   private GameObject Univalent;

   private int sellValue;
   public int SellValue {
      get { return sellValue; }
      set {
         // Clamps to the range 1 to goodsNum. With 5 held, 8 becomes 5 and 0 becomes 1. It reads
         // vo, so vo must be set first.
         sellValue = value > vo.goodsNum ? vo.goodsNum : value < 1 ? 1 : value;
         ThisNum.text = TextUtil.GetProgressText(sellValue, vo.goodsNum, false);
      }
   }

   public UIEventListener.VoidDelegate OnConfirm;
   public UIEventListener.VoidDelegate OnClose;
   public UIEventListener.VoidDelegate OnReduce;
   public UIEventListener.VoidDelegate OnAdd;
   public UIEventListener.VoidDelegate OnAll;


   protected override void OnBindPanelElements() {
      ItemName = transform.Find("ItemName").GetComponent<UILabel>();
      Icon = transform.Find("IconBJ/Icon").GetComponent<UITexture>();
      Gold = transform.Find("SetNum/Univalent/Gold").GetComponent<UILabel>();
      ThisNum = transform.Find("SetNum/ThisNum").GetComponent<UILabel>();
      Univalent = GameObjectUtil.FindChildGO(transform, "SetNum/Univalent");
   }

   protected override void AddDelegate() {
      MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick = OnConfirm;
      MyEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClose;
      MyEventListener.Get(transform.Find("SetNum/RedBtn").gameObject).onClick = OnReduce;
      MyEventListener.Get(transform.Find("SetNum/AddBtn").gameObject).onClick = OnAdd;
      MyEventListener.Get(transform.Find("SetNum/AllBtn").gameObject).onClick = OnAll;
   }

   protected override void InitPanelProperty() {
      m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
      m_PanelProperty.panelType = UIPanelType.Secondary;
   }

   public override void InitData(PanelData panelData) {
      // Expects panelData and its data to be a Bag2SaleNumVo.
      Bag2SaleNumVo data = panelData.data as Bag2SaleNumVo;
      sendType = data.type;
      vo = data.goods;
      ItemName.text = vo.Cfg.name;
      Icon.mainTexture = AssetMgr.LoadIcon(vo.Cfg.icon);
      Gold.text = vo.Cfg.price.ToString();
      SellValue = 1;
   }

   protected override void OnHidePanel() {
      if(Icon)
         Icon.mainTexture = null;
      base.OnHidePanel();
      Resources.UnloadUnusedAssets();
   }

}
