/*
 * Wires the guild activity panel's callbacks. The boss button requests boss info only when the
 * Boss module check passes, and the activity and fight buttons do nothing.
 */
using UnityEngine;
using UIFramework;

public class UIGuildActivityLogic : UIBaseLogic<UIGuildActivityPanel>
{
    protected override void InitPanel()
    {
        panel.OnBoss = delegate (GameObject g)
        {
            if (!UIGuildUtil.CheckModuleOpen(GuildModule.Boss, true))  // 判断按钮是否开启
                return;
            UIGuildRequest.GetBossInfo();
        };
        panel.OnActivity = delegate (GameObject g)
        {
            return;
        };
        panel.OnFight = delegate (GameObject g)
        {
            return;
        };
        // While the panel is observed, each Guild_Boss_Set message opens the guild boss panel.
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Guild_Boss_Set, OnBoss);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Guild_Boss_Set, OnBoss);
        };
    }
    private void OnBoss()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.GuildBoss);
    }
}
