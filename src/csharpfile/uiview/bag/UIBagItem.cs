/*
 * Draws one bag cell, which can show an owned goods record, an item config, a raw item id and
 * count, or a card, with an icon, a border, a count label, an optional red point and a selection
 * marker. OnBindItemElements reads the BagItemNture flags to find child objects and to wire click
 * and press-and-hold handling. UpdateItem(object) picks an overload from whichever UIBagItemData
 * field is set. Each overload overwrites goodsVo, itemCfg and card, which _onPress and RefreshNum
 * read later. A selection is stored on itemNture.parentPanel and broadcast as Bag_Item_OnSelect.
 */
using System;
using UnityEngine;
using UIFramework;

public class UIBagItem : GridPartItem, IDispose {
   public ItemCfg itemCfg;
   public CardCfg card;
   protected UITexture Texture;
   protected UISprite ItemBg;
   public UILabel ItemNum;
   protected GameObject sysTips;
   protected GameObject selected;

   /// <summary>
   /// Details payload built on the first press and reused on later presses, where only its config
   /// and position are rewritten.
   /// </summary>
   private UIBagItemDetailsData data;

   public UIBagItem() {}

   /// <summary>
   /// Uses a default BagItemNture, so this cell gets the flags that type's parameterless
   /// constructor sets.
   /// </summary>
   public UIBagItem(GameObject mGo) : this(mGo, new BagItemNture()) { }

   public UIBagItem(GameObject mGo, BagItemNture itemNture) {
      OnBindItemElements(mGo, null, itemNture);
   }

   public GoodsSVo goodsVo { get; private set; }

   public BagItemNture itemNture { get; private set; }

   /// <summary>
   /// Starts true. Binding resets it through IsSelected, which only works when the nature has a
   /// selection marker.
   /// </summary>
   private bool isSelected = true;

   public bool IsSelected {
      get { return isSelected; }
      set {
         // When the nature has no selection marker the setter does nothing, so isSelected keeps
         // its starting value of true for such cells.
         if (!itemNture.hasSelected) {
            return;
         }
         isSelected = value;
         selected.SetActive(value);
         OnSelectChange(value);
      }
   }

   public virtual void OnSelectChange(bool value) {
      // The parent's record changes only when a cell is selected, not when it is deselected. Both
      // fields are cleared first so that only one is set, and goods take priority over a config.
      if (itemNture.parentPanel != null && value) {
         itemNture.parentPanel.Onselect = null;
         itemNture.parentPanel.OnSelectCfg = null;

         if (goodsVo != null) {
            itemNture.parentPanel.Onselect = goodsVo;
         }
         else if (itemCfg != null) {
            itemNture.parentPanel.OnSelectCfg = itemCfg;
         }
      }

      // Posted for both select and deselect, and even when there is no parent panel.
      MessageCenter.PostMessage(EMessage.Bag_Item_OnSelect, this, value);
   }

   public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs) {
      base.OnBindItemElements(go, parent);
      // The nature is expected at index 0. Any other type there becomes null through `as` and is
      // handled below.
      if (initArgs == null || initArgs.Length == 0) {
         itemNture = new BagItemNture();
      }
      else {
         itemNture = initArgs[0] as BagItemNture;
      }

      //有一些界面在重写OnBindPanelElements方法是没有传递参数的，
      //之后调用UpdateData(initArgs)的方法要在OnBindPanelElements之后
      if (itemNture == null) {
         OutLog.LogError("UIBagItem OnBindItemElements() , Args is error, UIBagItem.cs");
         itemNture = new BagItemNture();
      }

      ItemBg = go.GetComponent<UISprite>();
      Texture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
      ItemNum = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemNum");
      Transform tips = GameObjectUtil.FindChildTrans(go, "SysTips");
      if (tips != null) {
         sysTips = tips.gameObject;
         // The red point starts out visible only if the nature asks for one. UpdateItem may later
         // turn it off.
         sysTips.SetActive(itemNture.hasRedPoint);
      }
      Transform select = GameObjectUtil.FindChildTrans(go, "selected");
      if (select != null) {
         selected = select.gameObject;
         selected.SetActive(itemNture.hasSelected);
         // The marker was just activated, and this assignment then hides it again when hasSelected
         // is true, so every cell starts unselected.
         IsSelected = false;
      }

      //按钮背景
      if (!itemNture.hasBg) {
         go.GetComponent<UISprite>().enabled = false;
      }

      //点击
      if (itemNture.itemClick != null) {
         MyEventListener.Get(go).onClick = delegate (GameObject arg) {
            itemNture.itemClick(this);
         };
      }
      else {
         // Without a click handler the UIButton component is removed, so the cell gives no button
         // feedback.
         UnityEngine.Object.Destroy(go.GetComponent("UIButton"));
      }

      //显示详情
      if (itemNture.hasDetaisTips) {
         // Press-and-hold opens the details view and releasing closes it. 300 is the delay
         // argument passed to AddDelayPress.
         MyEventListener.Get(go).AddDelayPress(_onPress, 300);
      }
   }

   private void _onPress(GameObject go, bool isPress) {
      // Source priority is itemCfg, then card, then goodsVo. If all three are null on the first
      // press, data stays null and no view is opened. The offset is fixed at first creation.
      if (data == null) {
         if (itemCfg != null) {
            data = new UIBagItemDetailsData(itemCfg, go.transform.UIPosition(), itemNture.offset);
         }
         else if (card != null) {
            data = new UIBagItemDetailsData(card, go.transform.UIPosition(), itemNture.offset);
         }
         else if (goodsVo != null) {
            data = new UIBagItemDetailsData(goodsVo.Cfg, go.transform.UIPosition(), itemNture.offset);
         }
      }
      else {
         data.CardCfg = null;
         data.ItemCfg = null;
         if (itemCfg != null) {
            data.ItemCfg = itemCfg;
         }
         else if (card != null) {
            data.CardCfg = card;
         }
         else if (goodsVo != null) {
            data.ItemCfg = goodsVo.Cfg;
         }
         // Position is refreshed on every press because recycled cells move within the grid.
         data.position = go.transform.UIPosition();
      }

      if (data != null) {
         if (isPress) {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ItemDetails, new PanelData(data));
         }
         else {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ItemDetails);
         }
      }
   }

   public override void UpdateItem(object itemData) {
      UIBagItemData data = itemData as UIBagItemData;
      BagSelectBase _parentPanel = itemNture.parentPanel;
      // Cells are recycled, so the selection is cleared before rebinding. It is restored only if
      // the parent's record matches, for example Onselect.baseId 1001 against a goods baseId of
      // 1001.
      IsSelected = false;
      if (data == null) {
         UpdateItem();	//清空
         return;
      }
      if (data.goods != null) {
         UpdateItem(data.goods);
         if (_parentPanel != null && _parentPanel.Onselect != null &&
             _parentPanel.Onselect.baseId == data.goods.baseId) {
            IsSelected = true;
         }
      }
      else if (data.ItemCfg != null) {
         UpdateItem(data.ItemCfg, data.alwayHaveNum);
         if (_parentPanel != null && _parentPanel.OnSelectCfg != null &&
             _parentPanel.OnSelectCfg.id == data.ItemCfg.id) {
            IsSelected = true;
         }
      }
      else if (data.id != 0) {
         // num of -1 means the label shows the count owned in the bag, through RefreshNum. Any
         // other value is shown as given.
         if (data.num == -1) {
            UpdateItem(data.id);
         }
         else {
            UpdateItem(data.id, data.num);
         }
      }
      else if (data.CardID != 0) {
         UpdateCard(data.CardID, data.cardStar);
      }
   }

   public void UpdateItem( GoodsSVo mGoodsSVo ) {
      go.SetActive( true );
      card = null;
      itemCfg = null;
      goodsVo = mGoodsSVo;
      ItemBg.spriteName = UIBagUtil.GetBorderName( mGoodsSVo.Cfg.bagType == EBagType.Fragment );
      Texture.mainTexture = AssetMgr.LoadIcon(mGoodsSVo.Cfg.icon);
      // The count is shown only above 1, so a single owned item shows no number.
      ItemNum.gameObject.SetActive( mGoodsSVo.goodsNum > 1 );
      ItemNum.text = mGoodsSVo.goodsNum.ToString();

      if (itemNture.hasRedPoint) {
         sysTips.SetActive(false);
      }

   }

   public void UpdateItem(ItemCfg mItemCfg, bool alwayHaveNum = false) {
      go.SetActive(true);
      itemCfg = mItemCfg;
      card = null;
      if (itemCfg == null) {
         UpdateItem();
         return;
      }

      ItemBg.spriteName = UIBagUtil.GetBorderName(mItemCfg.bagType == EBagType.Fragment);
      Texture.mainTexture = AssetMgr.LoadIcon(itemCfg.icon);
      // The owned record is looked up by config id. It is null when the item is not held, and the
      // label then reads "0".
      goodsVo = UIBagDataMgr.instance.GetItemByCfgID(itemCfg.id);
      if (!alwayHaveNum)
         ItemNum.gameObject.SetActive(goodsVo != null);
      else
         ItemNum.gameObject.SetActive(alwayHaveNum);
      ItemNum.text = goodsVo != null ? goodsVo.goodsNum.ToString() : "0";

      if (itemNture.hasRedPoint) {
         // The red point lights only if every needed item is owned in at least the required
         // number. The loop stops at the first one missing or short, and b becomes true only when
         // the last index is reached. An empty needItem list leaves it false.
         bool b = false;
         for (int i = 0; i < mItemCfg.needItem.Count; i++) {
            ItemData itemData = mItemCfg.needItem[i];
            GoodsSVo goodsSVo = UIBagDataMgr.instance.bagAllList.Find(a => a.baseId == itemData.item);
            if (goodsSVo == null) {
               break;
            }
            if (goodsSVo.goodsNum < itemData.num) {
               break;
            }
            if (i == mItemCfg.needItem.Count - 1) {
               b = true;
            }
         }
         sysTips.SetActive(b);
      }
   }

   //怪物掉落item
   public void UpdateItem( ItemData data ) {
      UpdateItem( data.item, data.num );
   }

   //宝箱掉落物item
   public void UpdateItem(int id, int num) {
      itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(id);
      UpdateItem(itemCfg);
      // Shows the given number even when the item is not owned, overriding the owned count that
      // UpdateItem(ItemCfg) set.
      ItemNum.gameObject.SetActive(true);
      ItemNum.text = num.ToString();
   }

   public void UpdateItem(int id) {
      itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(id);
      UpdateItem(itemCfg);
      ItemNum.gameObject.SetActive(true);
      RefreshNum();
   }

   /// <summary>
   /// Neither shows nor hides the count label. Callers such as UpdateItem(DropOutCfg) make it
   /// visible first.
   /// </summary>
   public void UpdateCard(int cardID, int cardStar) {
      go.SetActive(true);
      card = BaseCfgHelper<CardCfgHelper , CardCfg>.instance.GetCfg(cardID);
      itemCfg = null;
      goodsVo = null;
      ItemBg.spriteName = UIBagUtil.GetBorderName(false);
      Texture.mainTexture = AssetMgr.LoadIcon(card.icon);
      // A star value of 0 gives an empty label. 3 gives "3★".
      if (cardStar == 0) {
         ItemNum.text = string.Empty;
         return;
      }
      ItemNum.text = cardStar + "★";
   }

   public void UpdateCard( RewardCardVo vo ) {
      UpdateCard( vo.cardBaseId , vo.star );
   }

   //普通掉落物item
   public void UpdateItem( DropOutCfg outCfg ) {
      if (!ItemNum.gameObject.activeSelf) {
         ItemNum.gameObject.SetActive(true);
      }

      if ( outCfg.cardId != 0 ) {
         UpdateCard( outCfg.cardId , outCfg.star );
      }
      else {
         UpdateItem( outCfg.itemId , outCfg.number );
      }
   }

   //显示与还原成成型的状态
   public void UpdateItem( RewardItemVo itemVo ) {
      go.SetActive( true );
      itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(itemVo.itemId);
      UpdateItem(itemCfg);
      ItemNum.gameObject.SetActive(true);
      ItemNum.text = itemVo.num.ToString();
   }

   /// <summary>
   /// Clears the icon and hides the count. Only itemCfg is reset; goodsVo and card keep their
   /// previous values.
   /// </summary>
   public void UpdateItem() {
      go.SetActive(true);
      itemCfg = null;
      ItemNum.gameObject.SetActive(false);
      ItemBg.spriteName = UIBagUtil.GetBorderName(false);
      Texture.mainTexture = null;
   }

   /// <summary>
   /// Assigns only when the value differs, so an unchanged state does not re-post
   /// Bag_Item_OnSelect.
   /// </summary>
   internal void SetSelected(bool isSelected) {
      if (this.IsSelected != isSelected) {
         this.IsSelected = isSelected;
      }
   }

   //刷新数量，在不更新Item的情况下
   public void RefreshNum() {
      // Queries the bag again by the config id, or by the goods baseId. If the item is no longer
      // held, goodsVo becomes null and the label reads "0".
      if (itemCfg != null) {
         goodsVo = UIBagDataMgr.instance.GetItemByCfgID(itemCfg.id);
      }
      else if (goodsVo != null) {
         goodsVo = UIBagDataMgr.instance.GetItemByCfgID(goodsVo.baseId);
      }
      ItemNum.text = goodsVo != null ? goodsVo.goodsNum.ToString() : "0";
   }

   public void SetNumColor(Color col) {
      ItemNum.color = col;
   }

   /// <summary>
   /// Drops the icon texture reference so the asset can be unloaded.
   /// </summary>
   public void Dispose() {
      if(Texture)
         Texture.mainTexture = null;
   }
}
