/*
 * Handles the guild icon picker's confirm and close buttons. When IsNeedMoney is set, choosing the
 * current icon is refused; otherwise a cost confirmation sends the new icon to the server. Without
 * it, the chosen sprite name is only broadcast through Guild_OnChangeIcon.
 */
using UnityEngine;
using System;

public class UIGuildChangeIconLogic : UIBaseLogic<UIGuildChangeIconPanel>
{
    protected override void InitPanel()
    {
        panel.OnChange = delegate(GameObject g)
        {
            string iconName = panel.OnSelectItem.Icon.spriteName;

            if (panel.IsNeedMoney)
            {
                // A result of 0 means the same name, so the paid request is never offered for an
                // unchanged icon.
                if(iconName.CompareTo(UIGuildDataMgr.instance.guildData.unionIcon) == 0)
                {
                    UIDialog.Show("ui_guild_ChangeIconFail");
                    return;
                }

                UIDialog.ShowTwoBtn(
                    Language.text("ui_guild_ChangeIcon_Tips", WorldRule.guild_ChangeIcon_Cost),
                    "ui_yes", "ui_no",
                    delegate
                    {
                        UIGuildRequest.SetGuildIcon(iconName);
                    });
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Guild_OnChangeIcon, iconName);
            }
            
            // Runs on both branches, so the picker hides at once even while the paid confirmation
            // dialog is still waiting.
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildIcon);
        };

        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildIcon);
        };

    }
}
