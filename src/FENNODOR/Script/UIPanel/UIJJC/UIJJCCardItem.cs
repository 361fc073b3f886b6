/*
 * Fills a small card widget from a battle card: the frame sprite by quality, the icon texture from
 * config, and a "LV n" level label. Children are looked up by path on every UpdateData call.
 */
using battle;
using UnityEngine;

public class UIJJCCardItem
{
    public GameObject go
    {
        get;
        private set;
    }

    public UIJJCCardItem(GameObject mGo)
    {
        go = mGo;
    }

    public void UpdateData(BattleCardVo cardVo)
    {
        go.transform.Find("Kuang").GetComponent<UISprite>().spriteName = "CardQuality_" + cardVo.CardCfg().quality;
        go.transform.Find("Kuang/Image").GetComponent<UITexture>().mainTexture = AssetMgr.LoadIcon(cardVo.CardCfg().icon);
        go.transform.Find("Level/Label").GetComponent<UILabel>().text = "LV " + cardVo.level;
    }
}
