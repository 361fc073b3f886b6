/*
 * Shows a signed currency amount: a sprite for the money type, the magnitude on an effect label
 * and the sign in a separate label. The nature object only sets the display scale.
 */
using UnityEngine;
using UIFramework;

public class MoneyItemNture {
   public float scale = 1;
   public MoneyItemNture(float mScale = 1) { scale = mScale; }
}

public class UIMoneyItem {

   private UISprite icon;
   private UILabel symbolLabel;
   private UIEffectLabel label;
   private GameObject go;

   private MoneyItemNture itemNture;

   public UIMoneyItem( GameObject go , MoneyItemNture itemNture ) {
      this.go = go;
      this.itemNture = itemNture;
      go.transform.localScale = Vector3.one * itemNture.scale;
      icon = go.transform.GetComponent<UISprite>();
      label = go.transform.Find("Num").GetComponent<UIEffectLabel>();
      symbolLabel = go.transform.Find("Label").GetComponent<UILabel>();
   }

   public void UpdateItem( RewardItemVo vo ) {
      // The reward item id is cast straight to MoneyType, so currency rewards must use MoneyType
      // values as their ids.
      UpdateItem( (MoneyType)vo.itemId, vo.num );
   }

   public void UpdateItem( RewardMoney vo ) {
      UpdateItem( vo.type, vo.num );
   }

   public void UpdateItem( MoneyType type , int num ) {
      icon.spriteName = UIShopUtil.GetIconName( type );
      label.value = Mathf.Abs( num );
      // -50 shows "-" and 50. Zero counts as positive and shows "+".
      symbolLabel.text = num < 0 ? "-" : "+";
   }
}
