/*
 * Fills one item row with an icon, a name and a progress bar, and UpdateItem can refill it for a
 * different item.
 */
using UnityEngine;

public class UIGuildPieceMessage
{
    UITexture ItemTexture;
    UILabel ItemName;

    UISprite tiao;
    UILabel Jindu;

    internal ItemCfg itemData;

    public UIGuildPieceMessage(GameObject go)
    {
        ItemTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemName");
        tiao = GameObjectUtil.FindChildComponent<UISprite>(go, "jindu/tiao");
        Jindu = GameObjectUtil.FindChildComponent<UILabel>(go, "jindu/Label");
    }

    public void UpdateItem(ItemCfg item, int Progress = 0)
    {
        itemData = item;
        ItemTexture.mainTexture = AssetMgr.LoadIcon(itemData.icon);
        ItemName.text = itemData.name;
        // The float cast avoids integer division: 3 pieces of a maximum of 10 fill 0.3, and the
        // default Progress of 0 leaves the bar empty.
        tiao.fillAmount = Progress / (float)WorldRule.guild_heroPiece_maxNum;
        Jindu.text = UIGuildUtil.GetPieceJindu(Progress);
    }
}
