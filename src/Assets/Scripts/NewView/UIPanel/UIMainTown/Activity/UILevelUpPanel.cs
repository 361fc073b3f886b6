/*
 * Fills a level-up panel with the current player's icon, name and level, the module unlocked at
 * that level, and the ticket gain and cap, all read from PlayerData.playerVo each time the panel
 * is shown. OnBindPanelElements looks up the child elements by path, and OnShowPanel relies on
 * them being bound first.
 */
using UIFramework;
using UnityEngine;

public class UILevelUpPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    UITexture PlayerIcon;
    UILabel PlayerName;
    UILabel NowLevel;

    GameObject Unlock;
    UILabel UnlockText;

    UILabel MaxLabel;
    UILabel AddLabel;

    protected override void InitPanelProperty()
    {
        //这里可定义一下面板的背景模式
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Waiting;
    }
    protected override void OnBindPanelElements()
    {
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(this.transform, "Settle/MyTeamIcon");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Settle/MyName");
        NowLevel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "LevelUp/Label");

        Unlock = GameObjectUtil.FindChildGO(this.transform, "Unlock");
        UnlockText = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Unlock/Label");

        MaxLabel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Ruchanquan/MaxLabel");
        AddLabel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Ruchanquan/AddLabel");

    }
    protected override void AddDelegate()
    {
        // The current value of OnClose is copied into onClick here, so OnClose must be set before
        // AddDelegate runs; assigning it later does not change what the button does.
        MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "CloseBtn")).onClick = this.OnClose;

    }

    protected override void OnShowPanel()
    {
        //头像
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        PlayerName.text = PlayerData.playerVo.name;
        NowLevel.text = Language.text("ui_friend_level", PlayerData.playerVo.level);

        ModuleOpenCfg data = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfgByLevel(PlayerData.playerVo.level);

        // A level with no unlock config hides the Unlock block, so no stale unlock text is shown.
        Unlock.SetActive(data != null);

        if (data != null)
        {
            UnlockText.text = Language.text("ui_levelUp_unlock", data.Name);
        }
        TeamExpCfg teamCfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);

        // With no exp config for the level, both labels keep their earlier text; with addTicket 5
        // and maxTicket 20 they read "+5" and "=20".
        if (teamCfg != null)
        {
            AddLabel.text = "+" + teamCfg.addTicket;
            MaxLabel.text = "=" + teamCfg.maxTicket;
        }
    }


}
