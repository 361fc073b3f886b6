/*
 * Keeps the guild build panel in step with guild change messages and turns the smelting, world
 * tree and temple set messages into requests to open the matching panels. Each Guild_*_Set message
 * maps to one panel ID through a small private handler.
 */
using UnityEngine;


public class UIGuildBuildLogic : UIBaseLogic<UIGuildBuildPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_OnChangeMessage, panel.RefreshAll);
            MessageCenter.AddMessage(EMessage.Guild_Smelting_Set, OnShowSmelting);
            MessageCenter.AddMessage(EMessage.Guild_WorldTree_Set, OnShowWorldTree);
            MessageCenter.AddMessage(EMessage.Guild_Temple_Set, OnShowTemple);
        };
        // Removes the same four handlers that AddObserver adds, so the two lists must stay paired.
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_OnChangeMessage, panel.RefreshAll);
            MessageCenter.RemoveMessage(EMessage.Guild_Smelting_Set, OnShowSmelting);
            MessageCenter.RemoveMessage(EMessage.Guild_WorldTree_Set, OnShowWorldTree);
            MessageCenter.RemoveMessage(EMessage.Guild_Temple_Set, OnShowTemple);
        };
    }

    /// <summary>
    /// The handlers take no arguments, matching the non-generic AddMessage overload they are
    /// registered with.
    /// </summary>
    private void OnShowTemple()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildTemple);
    }

    private void OnShowWorldTree()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildTree);
    }

    private void OnShowSmelting()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildSmelt);
    }
}
