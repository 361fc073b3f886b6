/*
 * Wraps a price button: a click passes the clicked GameObject and the arguments captured at
 * construction to a callback, and UpdateBtn shows the currency icon and amount. The icon and label
 * are found under the child paths "Sprite" and "Sprite/Label".
 */
using UnityEngine;

public class UIBuyBtn
{
    internal GameObject go;
    UISprite MoneyIcon;
    UILabel MoneyNum;
    BuyCallBack callBack;

    object[] datas;

    public UIBuyBtn(GameObject go, BuyCallBack callBack, params object[] orgs)
    {
        this.callBack = callBack;
        // The params array is stored as given and handed to the callback on every click.
        datas = orgs;
        this.go = go;
        MyEventListener.Get(go).onClick = OnBuy;
        MoneyIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "Sprite");
        MoneyNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Sprite/Label");
    }

    void OnBuy(GameObject go)
    {
        callBack(go, datas);
    }

    public void UpdateBtn(MoneyType type, int num)
    {
        MoneyIcon.spriteName = UIShopUtil.GetIconName(type);
        MoneyNum.text = num.ToString();
    }
    public delegate void BuyCallBack(GameObject go, params object[] orgs);

}
