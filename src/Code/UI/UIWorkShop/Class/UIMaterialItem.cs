/*
 * Grid cell for one raw material in the material selection list. Binding finds the labels, icon
 * and selection marker, and a click on the cell posts Selected_Material with the material's base
 * id. UpdateItem fills the cell from a goods record and its production config and always clears
 * the selection.
 */
using UnityEngine;

public class UIMaterialItem :GridPartItem,IDispose
    {
        UILabel name;
        UILabel time;
        UILabel num;
        UITexture icon;
        GameObject selected;
        public GoodsSVo vo;
        bool isSelecd = false;
        ProductionCfg proCfg;
        /// <summary>
        /// Setting the flag also toggles the Select object, so the marker always matches the stored
        /// state.
        /// </summary>
        public bool IsSelected
        {
            get{return isSelecd;}
            set
            {
                isSelecd = value;
                selected.SetActive(value);
            }
        }
        public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
        {
            base.OnBindItemElements(go, parent);
            widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "Icon");
            name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "ItemName");
            time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "ItemTime");
            num = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "NumLabel");
            icon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "Icon");
            selected = GameObjectUtil.FindChildGO(go.transform, "Select");
			// The click only posts the id; the owning panel's OnItemClick updates the selection.
			MyEventListener.Get(go).onClick =(g) => 
            {
                MessageCenter.PostMessage (EMessage.Selected_Material,vo.baseId);
			};
            
        }
        public override void UpdateItem(object itemData)
        {
            var vo = itemData as GoodsSVo;
            UpdateItem(vo);
        }
        /// <summary>
        /// Clears the selection, then shows name, count and the production time from the config
        /// matched by material id.
        /// </summary>
        public void UpdateItem(GoodsSVo mGoodsSVo)
        {
            IsSelected = false;
            vo = mGoodsSVo;
            selected.SetActive(IsSelected);
            name.text = mGoodsSVo.Cfg.name;
            num.text = mGoodsSVo.goodsNum.ToString();
            proCfg = BaseCfgHelper<ProductionCfgHelper, ProductionCfg>.instance.GeyByMaterialID(mGoodsSVo.baseId);
            // With no production config the method returns before the time and icon are set, so
            // those keep whatever the cell showed before.
            if (proCfg == null)
            {
                OutLog.Log("ProductionCfg Is Null,ID" + mGoodsSVo.baseId);
                return;
            }
            // productionTime is passed as is, the same unit UIMachineItem multiplies by 1000.
            time.text = TimerUtils.toTimeString(proCfg.productionTime);
            icon.mainTexture = AssetMgr.LoadIcon(mGoodsSVo.Cfg.icon);
        }
        public void Dispose()
        {
            
        }
    }
