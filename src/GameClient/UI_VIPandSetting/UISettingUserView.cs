/*
 * Drives the user tab of the settings panel, caching its child widgets once in the constructor and
 * filling them from PlayerData on UpdateView. Buttons call the public delegates, whose values are
 * copied into the listeners when AddDelegate runs. The Refresh methods can each be called on their
 * own to update one part of the view, and Dispose clears both textures so the view no longer
 * references them.
 */
using UIFramework;
using UnityEngine;

public class UISettingUserView :IDispose
{
    //修个名字
    public UIEventListener.VoidDelegate OnSetName;
    //绑定账号
    public UIEventListener.VoidDelegate OnBinding;
    //退出公会
    public UIEventListener.VoidDelegate OnQuitGuild;
    //修改头像
    public UIEventListener.VoidDelegate OnChangeHead;
    //修改表情
    public UIEventListener.VoidDelegate OnChangeTitle;
    //退出游戏
    public UIEventListener.VoidDelegate OnQuitGame;

    internal GameObject go;

    internal UIInput InputName;

    UILabel playerName;

    UILabel playerID;

    GameObject SetGuild;

    UILabel GuildName;

    UITexture PlayerIcon;

    UITexture TitleBox;

    UISprite PlayerExp;

    UILabel PlayerLevel;

    UILabel VipLevel;

    UILabel BindLabel;

    public UISettingUserView(GameObject go)
    {
        this.go = go;
        //名字
        InputName = GameObjectUtil.FindChildComponent<UIInput>(go, "SetName/InputName");
        playerName = GameObjectUtil.FindChildComponent<UILabel>(go, "SetName/InputName/Label");
        //ID
        playerID = GameObjectUtil.FindChildComponent<UILabel>(go, "SetID/IDNum");
        //公会
        SetGuild = GameObjectUtil.FindChild(go, "SetGuild");
        GuildName = GameObjectUtil.FindChildComponent<UILabel>(go, "SetGuild/GuildName");
        //改图标
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "PlayerInfor/PlayerIcon/Icon");
        TitleBox = GameObjectUtil.FindChildComponent<UITexture>(go, "PlayerInfor/PlayerIcon/TitleBox");
        PlayerExp = GameObjectUtil.FindChildComponent<UISprite>(go, "PlayerInfor/PlayerExp/EXP");
        PlayerLevel = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerInfor/PlayLv");
        VipLevel = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerInfor/PlayVip/Label");
        BindLabel = GameObjectUtil.FindChild(go, "SetID/ChangeBtn/Label").GetComponent<UILabel>() ;
        // The bind button is forced visible here, but RefreshChangeBtn later sets its visibility
        // from the account state.
        GameObjectUtil.FindChild(go, "SetID/ChangeBtn").SetActive(true);
        //退出游戏
        GameObjectUtil.FindChildComponent<UILabel>(go, "LogoutBtn/Label").text = Language.text("UI_SET_logoutBtn");
    }

    /// <summary>
    /// Delegate values are copied at call time; later assignments to the On fields are not seen by
    /// the buttons.
    /// </summary>
    internal void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SetName/ChangeBtn")).onClick = OnSetName;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SetID/ChangeBtn")).onClick = OnBinding;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SetGuild/ChangeBtn")).onClick = OnQuitGuild;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "PlayerInfor/ChangeIcon")).onClick = OnChangeHead;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "PlayerInfor/ChangeTitle")).onClick = OnChangeTitle;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "LogoutBtn")).onClick = OnQuitGame;
    }

    public void UpdateView()
    {
        go.SetActive(true);
        playerID.text = PlayerData.playerVo.guid.ToString();
        RefreshGuild();
        RefreshPlayerName();
        RefreshPlayerIcon();
        RefreshLevel();
        VipLevel.text = "VIP " + PlayerData.playerVo.vipLevel;
        // A visitor account gets the bind label, and any other account, or none, gets the question
        // label; the same button may then be hidden by RefreshChangeBtn.
        if (PlayerData.accountVo != null && PlayerData.accountVo.visitor)
        {
            BindLabel.text = Language.text("UI_SET_BuIdBtn");
        }
        else
        {
            BindLabel.text = Language.text("UI_SET_QuestionBtn");
        }
        RefreshChangeBtn();
    }

    internal void RefreshGuild()
    {
        // The guild row shows only when unionId is nonzero; the name is written even while the row
        // is hidden.
        SetGuild.SetActive(PlayerData.playerVo.unionId != 0);
        GuildName.text = PlayerData.playerVo.unionName;
    }

    public void RefreshLevel()
    {
        PlayerLevel.text = "Lv " + PlayerData.playerVo.level;
        TeamExpCfg cfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);
        // Fill is exp over the level's required exp, so 150 of 600 gives 0.25; with no config for
        // the level the bar is full.
        PlayerExp.fillAmount = cfg == null ? 1f : (float)PlayerData.playerVo.exp / (float)cfg.exp;
    }

    public void RefreshPlayerIcon()
    {
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        // With no title the frame texture is cleared rather than loaded.
        TitleBox.mainTexture = string.IsNullOrEmpty(PlayerData.playerVo.title) ? null :  AssetMgr.LoadTexture(PlayerData.playerVo.title);
    }

    public void RefreshPlayerName()
    {
        playerName.text = PlayerData.playerVo.name;
    }

    public void RefreshChangeBtn()
    {
        // Visible only when an account exists and its unbindQuestion flag is set.
        GameObjectUtil.FindChild(go, "SetID/ChangeBtn").gameObject.SetActive(PlayerData.accountVo != null && PlayerData.accountVo.unbindQuestion);
    }

    public void HideView()
    {
        go.SetActive(false);
    }

    public void Dispose()
    {
        // Unity's bool check skips destroyed textures; setting mainTexture to null drops this
        // view's references to the loaded images.
        if (PlayerIcon)
        {
            PlayerIcon.mainTexture = null;
        }
        if (TitleBox)
        {
            TitleBox.mainTexture = null;
        }
    }
}
