/*
 * Handles the guild join panel: it opens the creation panel, searches by text, and reacts once the
 * player has joined a guild.
 */
using UnityEngine;
using System;

public class UIGuildJoinLogic : UIBaseLogic<UIGuildJoinPanel>
{
    protected override void InitPanel()
    {
        panel.OnCreate = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildCreate);
        };


        panel.OnSearch = delegate(GameObject g)
        {
            string input = panel.SearchInput.value.Trim();
            // Blank or whitespace-only input skips the server and just redraws the panel's own
            // list.
            if (string.IsNullOrEmpty(input))
            {
                panel.RefreshList();
            }
            else
            {
                UIGuildRequest.SearchGuild(input);
            }
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.GuildID_Refresh, OnJoinGuild);
            // Search results arrive as a UnionVO through this message after SearchGuild is sent.
            MessageCenter.AddMessage<UIGuildNetVo.UnionVO>(EMessage.Guild_Search, panel.OnSearchSuccess);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.GuildID_Refresh, OnJoinGuild);
            MessageCenter.RemoveMessage<UIGuildNetVo.UnionVO>(EMessage.Guild_Search, panel.OnSearchSuccess);
        };
    }

    /// <summary>
    /// Runs on GuildID_Refresh. It hides the join panel, then requests full guild info and shows
    /// the success notice.
    /// </summary>
    private void OnJoinGuild()
    {
        panel.Hide();
        UIGuildRequest.GetGuildInfo();
        UIDialog.Show("ui_guild_joinSuccess");
    }
}
