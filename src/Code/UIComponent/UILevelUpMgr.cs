/*
 * Remembers a pending level-up popup and opens it at once outside battle; CheckShowUpLevel opens
 * it later and clears the flag, so it shows once per level-up.
 */
using UIFramework;
using battle;

//在这里进行管理 玩家升级的所需要显示升级的参数
public class UILevelUpMgr : PureSingleton<UILevelUpMgr>
{
    internal bool WillShow;

    public void SaveUpLevel()
    {
        WillShow = true;
        if (!PureSingleton<HBattleDataMgr>.instance.IsBattleScene)
            CheckShowUpLevel();
    }

    public void CheckShowUpLevel()
    {
        if (WillShow)
        {
            WillShow = false;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LevelUp);
        }
    }
}
