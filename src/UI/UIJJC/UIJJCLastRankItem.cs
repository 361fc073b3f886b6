/*
 * Wraps one row for a dan arena rank entry and binds its widgets from the given GameObject in the
 * constructor. The parameterless UpdateItem hides the dan sprite and star group and empties the
 * texts. The ArenaRankVo overload shows them again and fills dan icon, dan name, player name and
 * score.
 */
using UnityEngine;

public class UIJJCLastRankItem
{
    private UISprite Duan;
    private UILabel PlayerName;
    private UILabel DuanName;
    private UILabel StarNum;

    private GameObject StarGo;

    public UIJJCLastRankItem(GameObject go)
    {
        Duan = GameObjectUtil.FindChildComponent<UISprite>(go, "Duan");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerName");
        DuanName = GameObjectUtil.FindChildComponent<UILabel>(go, "DuanName");

        StarGo = GameObjectUtil.FindChild(go, "Star");
        StarNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Star/Label");
    }

    public void UpdateItem()
    {
        StarGo.SetActive(false);
        Duan.gameObject.SetActive(false);
        PlayerName.text = string.Empty;
        DuanName.text = string.Empty;
        StarNum.text = string.Empty;
    }

    public void UpdateItem(UIJJCNetVo.ArenaRankVo data)
    {
        // Both groups are reactivated because a blank update hides them.
        Duan.gameObject.SetActive(true);
        StarGo.SetActive(true);
        Duan.spriteName = UIJJCUtil.GetRankTexture(data.dan);
        PlayerName.text = data.info.name;
        DuanName.text = UIJJCUtil.GetRankName(data.dan);
        StarNum.text = data.score.ToString();
    }

}
