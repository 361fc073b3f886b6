/*
 * Recipe pane for one synthesizable ItemCfg: icon, name, owned count, up to three ingredient
 * slots, description and gold cost. Its button requests synthesis of one unit of the config last
 * given to UpdateData.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

public class UIItemSynthesisPanel : UIBagBaseView {

   private UITexture EquipImage;
   private UILabel EquipmentName;
   private UILabel EquipmentNum;
   private UILabel PropsDescription;
   private UILabel PriceVal;

   private ItemCfg Item;
   private List<UINeedItem> EneedItem = new List<UINeedItem>();

   public UIItemSynthesisPanel(UIBagPanel parent, GameObject go) : base(parent, go) { }

   protected override void OnBindPanelElements() {
      EquipImage = go.transform.Find("EquipImage").GetComponent<UITexture>();
      EquipmentName = go.transform.Find("EquipmentName").GetComponent<UILabel>();
      EquipmentNum = go.transform.Find("EquipmentNum").GetComponent<UILabel>();
      for (int i = 0; i < 3; i++) {
         EneedItem.Add(new UINeedItem(go.transform.Find("EquipmentNeed/Eneed" + i).gameObject, false));
      }
      PropsDescription = go.transform.Find("Panel/PropsDescription").GetComponent<UILabel>();
      PriceVal = go.transform.Find("GoldCost/PriceVal").GetComponent<UILabel>();

      MyEventListener.Get(GameObjectUtil.FindChild(go, "SynthesisBtn")).onClick = delegate (GameObject g) {
         // Item is null until UpdateData has run.
         UIBagRequest.SynthesisItem(Item.id, 1);
      };

   }
   public void UpdateData(ItemCfg item) {
      ShowView();
      Item = item;
      EquipImage.mainTexture = AssetMgr.LoadIcon(item.icon);
      EquipmentName.text = item.name;
      int num = UIBagDataMgr.instance.GetItemNum(item.id);
      // The owned count is hidden when none are held.
      GameObjectUtil.SetActive(EquipmentNum, num != 0);
      EquipmentNum.text = num.ToString();
      // Only three slots exist, so needItem must have three or fewer entries. With 2, Eneed0 and
      // Eneed1 are filled and Eneed2 is hidden.
      for (int i = 0; i < item.needItem.Count; i++) {
         EneedItem[i].UpdateData(item.needItem[i]);
      }
      for (int i = item.needItem.Count; i < EneedItem.Count; i++) {
         EneedItem[i].go.SetActive(false);
      }
      PropsDescription.text = item.description;
      PriceVal.text = item.needGold.ToString();
   }

   public void RefreshData() {
      // Updates only the text. A count hidden by UpdateData stays hidden even if it becomes
      // non-zero.
      EquipmentNum.text = UIBagDataMgr.instance.GetItemNum(Item.id).ToString();
      for (int i = 0; i < Item.needItem.Count; i++) {
         EneedItem[i].RefreshData();
      }
   }

   public override void Dispose() {
      base.Dispose();
      if(EquipImage)
         EquipImage.mainTexture = null;
      if (EneedItem != null) {
         EneedItem.ForEach(item => item.Dispose());
      }
   }
}
