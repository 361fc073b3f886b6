/*
 * Drives one panel used both to create a guild and to edit an existing guild's join condition,
 * chosen by panel.isCreate. Creation checks diamonds and name length, then confirms before sending
 * the name, icon and verification setting. Editing sends the condition only when it differs from
 * the stored applySet. The icon sprite is updated from Guild_OnChangeIcon or from guild data on
 * Guild_OnChangeMessage, and GuildID_Refresh hides the panel.
 */
using UnityEngine;
using System;


public class UIGuildCreateLogic : UIBaseLogic<UIGuildCreatePanel>
{
    protected override void InitPanel()
    {
        panel.OnApply = delegate(GameObject g)
        {
            if (panel.isCreate)
            {
                // Stops before the name check when diamonds fall short of the creation cost.
                if (!UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.guild_Create_Cost)) return;
                string name = panel.InputName.value.Trim();
                
                if(VerifyInputUtil.VerifyInputLength(name, WorldRule.player_change_name_shortLength,
                    WorldRule.player_change_name_longLength, true))
                {
                    UIDialog.ShowTwoBtn(Language.text("ui_guild_CreateTips", WorldRule.guild_Create_Cost),
                        "ui_yes", "ui_no",
                        delegate
                        {
                            // The trimmed name is captured at click time, but the icon sprite and
                            // verification value are read only when the player confirms.
                            UIGuildRequest.CreateGuild(name,
                            panel.GuildIcon.spriteName,
                            panel.VerificationGroup.value);
                            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildCreate);
                        });
                        
                }

            }
            else
            {
                // With no guild data, or with an unchanged condition, the panel just hides without
                // a request.
                if (UIGuildDataMgr.instance.guildData != null &&
                    (int)UIGuildDataMgr.instance.guildData.applySet != panel.VerificationGroup.value)
                {
                    UIGuildRequest.SetGuildCondition(panel.VerificationGroup.value);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildCreate);
                }
                else
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildCreate);
                }
            }
        };

        panel.OnChangeIcon = delegate (GameObject g)
        {
            // Without guild data no PanelData is passed. Otherwise the picker gets
            // !panel.isCreate, which is true when editing, along with the current icon.
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildIcon, 
                UIGuildDataMgr.instance.guildData == null ? null : 
                new UIFramework.PanelData(new UIGuildChangeIconData(!panel.isCreate, UIGuildDataMgr.instance.guildData.unionIcon))
                );
        };

        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildCreate);
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage<string>(EMessage.Guild_OnChangeIcon, OnChangeIcon);
            MessageCenter.AddMessage(EMessage.Guild_OnChangeMessage, OnGuildMessageChange);
            MessageCenter.AddMessage(EMessage.GuildID_Refresh, panel.Hide);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage<string>(EMessage.Guild_OnChangeIcon, OnChangeIcon);
            MessageCenter.RemoveMessage(EMessage.Guild_OnChangeMessage, OnGuildMessageChange);
            MessageCenter.RemoveMessage(EMessage.GuildID_Refresh, panel.Hide);
        };
    }

    /// <summary>
    /// Reads guildData without a null check, so guild data must exist when Guild_OnChangeMessage
    /// arrives.
    /// </summary>
    private void OnGuildMessageChange()
    {
        panel.GuildIcon.spriteName = UIGuildDataMgr.instance.guildData.unionIcon;
    }

    private void OnChangeIcon(string icon)
    {
        panel.GuildIcon.spriteName = icon;
    }

}
