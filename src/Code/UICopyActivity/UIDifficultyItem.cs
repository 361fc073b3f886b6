/*
 * Wraps one difficulty entry. UpdateItem binds a level config and shows a lock with the required
 * level while the player's level is below it. A click on an unlocked entry hands the config and
 * battle type to the team preset manager, opens the team preset view and hides the difficulty
 * view.
 */
using UnityEngine;

/// <summary>
/// 难度选择Item类
/// </summary>
public class UIDifficultyItem
{
    internal GameObject go;
    internal FubenCfg data;

    private GameObject Lock;
    private UILabel UnLockLevel;

    public UIDifficultyItem(GameObject go)
    {
        this.go = go;
        Lock = GameObjectUtil.FindChild(go, "Unlock");
        UnLockLevel = GameObjectUtil.FindChildComponent<UILabel>(go, "Unlock/Label");
        MyEventListener.Get(go).onClick = (g) => {
            if (PlayerData.playerVo.level < data.openLv) {
                return;
            }
            // 点击难度，打开武将选择界面
            PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.CopyActivity;
            PureSingleton<UIPresetTeamMgr>.instance.fubenCfg = data;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.PresetTeam);
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.ChooseDifficulty);
        };
    }

    /// <summary>
    /// 更新Item
    /// </summary>
    public void UpdateItem(FubenCfg cfg)
    {
        data = cfg;
        // Locked strictly below openLv: level 9 with openLv 10 is locked, level 10 is not.
        Lock.SetActive(PlayerData.playerVo.level < cfg.openLv);
        UnLockLevel.text = Language.text("ui_main_openLv", cfg.openLv);
    }
}
