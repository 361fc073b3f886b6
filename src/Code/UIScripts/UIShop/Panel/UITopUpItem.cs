/*
 * One recharge offer cell. UpdateItem shows an OrderCfg's icon, its description as price text, its
 * title and its double-bonus marker, and a tap passes the stored config's id to SDK.Pay.
 */
using UnityEngine;

public class UITopUpItem
{
   
    /// <summary>
    /// 物品信息cfg
    /// </summary>
    internal OrderCfg InfoCfg;
    /// <summary>
    /// 物品GameObject
    /// </summary>
    internal GameObject go;
    /// <summary>
    /// 货币图标
    /// </summary>
    private UISprite zuanshi;
    /// <summary>
    /// 货币数量
    /// </summary>
    private UILabel PriceNum;
    /// <summary>
    /// 物品名字
    /// </summary>
    private UILabel NameLab;

    private GameObject FirstDouble;

    public UITopUpItem(GameObject go)
    {
        this.go = go;
        zuanshi = GameObjectUtil.FindChildComponent<UISprite>(go, "zuanshi");
        PriceNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Price/NumLabel");
        NameLab = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");
        FirstDouble = GameObjectUtil.FindChild(go, "FirstDouble");
        // InfoCfg is read at tap time, so a tap before the first UpdateItem has no config to use.
        MyEventListener.Get(go).onClick = g => { SDK.Pay(InfoCfg.id); };
    }


    /// <summary>
    /// 更新物品
    /// </summary>
    public void  UpdateItem(OrderCfg cfg)
    {
        InfoCfg = cfg;
        zuanshi.spriteName = cfg.icon;
        // Resizes the sprite to the new icon's native size.
        zuanshi.MakePixelPerfect();
        PriceNum.text = cfg.description;
        NameLab.text = cfg.title;
        FirstDouble.SetActive(cfg.IsDouble);
    }

   
}
