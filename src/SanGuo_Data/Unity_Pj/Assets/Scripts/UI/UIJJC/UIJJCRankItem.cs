/*
 * Fills one row of a looping rank grid from a dan arena entry (ArenaRankVo) or a ranking arena
 * entry (ArenaRoleVo), or blanks it for anything else. Both filled layouts use the top-three rule:
 * ranks of 3 or less get a number sprite and a coloured background from UIJJCUtil, and other ranks
 * a plain number. The dan layout shows dan icon, dan name and star score and hides power. The
 * ranking layout shows combat power and hides dan and stars. Dispose drops the two texture
 * references.
 */
using UnityEngine;


public class UIJJCRankItem : GridPartItem, IDispose
{
    private UISprite NumberSprite;
    private UILabel NumberLabel;
    private UISprite RankColour;
    private UITexture PlayerIcon;
    private UITexture PlayerTitleBox;
    private UISprite RankDuan_Icon;
    private UILabel DuanName;
    private UILabel PlayerName;
    private UILabel StarPoint;
    private UILabel PowerNum;
    private GameObject RankDuan;
    private GameObject STAR;
    private GameObject Power;

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        NumberSprite = GameObjectUtil.FindChildComponent<UISprite>(go, "NumberSprite");
        NumberLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NumberLabel");
        RankColour = GameObjectUtil.FindChildComponent<UISprite>(go, "RankColour");
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerIcon");
        PlayerTitleBox = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerTitleBox");
        RankDuan_Icon = GameObjectUtil.FindChildComponent<UISprite>(go, "Other/RankDuan");
        DuanName = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/RankDuan/DuanName");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/PlayerName");
        StarPoint = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/STAR/Label");
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/Power/Num");
        RankDuan = GameObjectUtil.FindChild(go, "Other/RankDuan");
        STAR = GameObjectUtil.FindChild(go, "Other/STAR");
        Power = GameObjectUtil.FindChild(go, "Other/Power");
    }

    public override void UpdateItem(object itemData)
    {
        // Dispatches on the runtime type; a null itemData fails both is tests and falls to the
        // blank layout.
        if (itemData is UIJJCNetVo.ArenaRankVo)
        {
            UIJJCNetVo.ArenaRankVo data = itemData as UIJJCNetVo.ArenaRankVo;
            UpdateItem(data);
        }
        else if (itemData is UIJJCRankNetVo.ArenaRoleVo)
        {
            UIJJCRankNetVo.ArenaRoleVo data = itemData as UIJJCRankNetVo.ArenaRoleVo;
            UpdateItem(data);
        }
        else
        {
            UpdateItem();
        }
    }

    public void UpdateItem(UIJJCNetVo.ArenaRankVo data)
    {
        Power.SetActive(false);
        RankDuan.SetActive(true);
        STAR.SetActive(true);
        // Example: rank 2 shows the sprite and coloured background, while rank 4 shows the label
        // "4".
        bool is3OrUp = data.rank <= 3;
        NumberLabel.gameObject.SetActive(!is3OrUp);
        NumberSprite.gameObject.SetActive(is3OrUp);
        RankColour.gameObject.SetActive(is3OrUp);
        if (is3OrUp)
        {
            NumberSprite.spriteName = UIJJCUtil.GetTop3Textrue(data.rank);
            RankColour.spriteName = UIJJCUtil.GetTop3BackGround(data.rank);
        }
        else
        {
            NumberLabel.text = data.rank.ToString();
        }
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(data.info.icon);
        // An empty or null title clears the frame texture, so a reused row does not keep the
        // previous player's frame.
        PlayerTitleBox.mainTexture = string.IsNullOrEmpty(data.info.title) ? null : AssetMgr.LoadTexture(data.info.title);
        RankDuan_Icon.spriteName = UIJJCUtil.GetRankTexture(data.dan);
        DuanName.text = UIJJCUtil.GetRankName(data.dan);
        PlayerName.text = data.info.name;
        StarPoint.text = data.score.ToString();
    }

    public void UpdateItem(UIJJCRankNetVo.ArenaRoleVo data)
    {
        // The reverse of the dan layout, so switching a reused row between the two layouts leaves
        // no stale parts showing.
        Power.SetActive(true);
        RankDuan.SetActive(false);
        STAR.SetActive(false);
        bool is3OrUp = data.rank <= 3;
        NumberLabel.gameObject.SetActive(!is3OrUp);
        NumberSprite.gameObject.SetActive(is3OrUp);
        RankColour.gameObject.SetActive(is3OrUp);
        if (is3OrUp)
        {
            NumberSprite.spriteName = UIJJCUtil.GetTop3Textrue(data.rank);
            RankColour.spriteName = UIJJCUtil.GetTop3BackGround(data.rank);
        }
        else
        {
            NumberLabel.text = data.rank.ToString();
        }
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(data.icon);
        PlayerTitleBox.mainTexture = string.IsNullOrEmpty(data.title) ? null : AssetMgr.LoadTexture(data.title);
        PlayerName.text = data.playerName;

        PowerNum.text = data.fight.ToString();
    }

    /// <summary>
    /// Blank layout: power, dan and stars hidden, rank label set to "0", textures and name cleared.
    /// </summary>
    public void UpdateItem()
    {
        Power.SetActive(false);
        RankDuan.SetActive(false);
        STAR.SetActive(false);
        NumberLabel.gameObject.SetActive(true);
        NumberSprite.gameObject.SetActive(false);
        NumberLabel.text = "0";
        PlayerIcon.mainTexture = null;
        PlayerTitleBox.mainTexture = null;
        PlayerName.text = string.Empty;
    }

    /// <summary>
    /// The bool checks skip components that were already destroyed before the texture references
    /// are dropped.
    /// </summary>
    public void Dispose()
    {
        if (PlayerIcon)
        {
            PlayerIcon.mainTexture = null;
        }
        if (PlayerTitleBox)
        {
            PlayerTitleBox.mainTexture = null;
        }
    }
}
