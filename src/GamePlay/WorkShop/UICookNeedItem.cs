/*
 * One ingredient slot of the cooking panel. Clicking an empty slot fills it with the item selected
 * in the before-cooking list, if any, and clicking a filled slot empties it. Either way the panel
 * then updates the cook button.
 */
using UnityEngine;

public class UICookNeedItem {
    internal GoodsSVo data;
    private UICookingPanel par;
    UITexture icon;
    UILabel Num;

    public UICookNeedItem(UICookingPanel parent, GameObject go)
    {
        icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        Num = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemNum");
        par = parent;
        MyEventListener.Get(go).onClick = g =>
        {
            if (data == null)
            {
                if (par.BeforCooking.CurSelect != null)
                {
                    UpdateItem(par.BeforCooking.CurSelect.goodsVo);
                }
            }
            else
            {
                UpdateItem();
            }
            par.SetBtnType();
        };
    }

    public void UpdateItem(GoodsSVo item)
    {
        if (item == null)
        {
            UpdateItem();
            return;
        }

        data = item;
        icon.mainTexture = AssetMgr.LoadIcon(item.Cfg.icon);
        // NGUI colour tag: the count turns red when stock is below the required amount, e.g.
        // needing 3 with 2 in stock shows [ff0000]x3, otherwise x3.
        Num.text = string.Format("{0}x{1}", (item.goodsNum >= WorldRule.workshop_cook_needItemNum ? string.Empty : "[ff0000]"), WorldRule.workshop_cook_needItemNum);

    }
    public void UpdateItem()
    {
        data = null;
        icon.mainTexture = null;
        Num.text = string.Format("{0}x{1}", "[ff0000]", WorldRule.workshop_cook_needItemNum);
    }
}
