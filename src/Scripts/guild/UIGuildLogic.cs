/*
 * Wires the main guild panel: navigation buttons that open other guild views or send list
 * requests, member management actions, and level up. Each member action reads the member selected
 * in memberView and checks the local player's position. It then confirms in a dialog, sends the
 * request and clears the selection. Guild data, member and red point messages refresh the panel
 * while it is observed.
 */
using UnityEngine;

public class UIGuildLogic : UIBaseLogic<UIGuildPanel>
{
    protected override void InitPanel()
    {
        // Sends a request only; nothing opens here directly. The event and give buttons below work
        // the same way.
        panel.OnGetApplyList = delegate (GameObject g)
        {
            UIGuildRequest.GetApplyList();
        };

        panel.OnGuildBoss = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildActivity);
        };

        panel.OnGuildBuild = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildBuild);
        };

        panel.OnGuildEvent = delegate(GameObject g)
        {
            UIGuildRequest.GetEventList();
        };

        panel.OnGuildSetting = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View,
                UIFramework.EPanelID.GuildCreate,
                new UIFramework.PanelData(UIGuildDataMgr.instance.guildData));
        };

        panel.OnGuildShop = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View,
                UIFramework.EPanelID.Shop,
                new UIFramework.PanelData(UIShopTap.Guild));
        };

        panel.OnHeroGive = delegate(GameObject g)
        {
            UIGuildRequest.GetRequestList();
        };

        // Clearing OnManagementMember is also how each confirmed management action closes the
        // selection.
        panel.OnHideManagement = delegate(GameObject g)
        {
            panel.memberView.OnManagementMember = null;
        };

        panel.OnPositionUp = delegate (GameObject g)
        {
            // Reads CurData with no null check, so a member must be selected before this button
            // does anything.
            UIGuildNetVo.UnionMeneberVo managementMember = panel.memberView.OnManagementMember.CurData;
            // Only the president may promote, and only a plain member can be promoted to elder.
            if (UIGuildDataMgr.instance.guildData.myPosition != GuildPosition.PRESIDENT
                || managementMember.position != GuildPosition.MEMENBER) return;

            UIDialog.ShowTwoBtn(Language.text("ui_guild_SetVeteran", managementMember.infoVo.name),
                "ui_yes", "ui_no",
                delegate
                {
                    // The position is sent as its int value.
                    UIGuildRequest.SetMemberPositon(managementMember.infoVo.playerId,
                    (int)GuildPosition.ELDERS);
                    panel.memberView.OnManagementMember = null;
                });
            
        };

        panel.OnPositionDown = delegate (GameObject g)
        {
            UIGuildNetVo.UnionMeneberVo managementMember = panel.memberView.OnManagementMember.CurData;
            // Mirror of promotion: the president may only demote an elder back to member.
            if (UIGuildDataMgr.instance.guildData.myPosition != GuildPosition.PRESIDENT
                || managementMember.position != GuildPosition.ELDERS) return;

            UIDialog.ShowTwoBtn(Language.text("ui_guild_SetDownVeteran", managementMember.infoVo.name),
               "ui_yes", "ui_no",
               delegate
               {
                   UIGuildRequest.SetMemberPositon(managementMember.infoVo.playerId, (int)GuildPosition.MEMENBER);
                   panel.memberView.OnManagementMember = null;
               });
        };

        panel.OnTransfer = delegate (GameObject g)
        {
            UIGuildNetVo.UnionMeneberVo managementMember = panel.memberView.OnManagementMember.CurData;
            // Only the president check applies here. The target's position is not tested.
            if (UIGuildDataMgr.instance.guildData.myPosition != GuildPosition.PRESIDENT
                ) return;

            UIDialog.ShowTwoBtn(Language.text("ui_guild_TransferMaster", managementMember.infoVo.name),
               "ui_yes", "ui_no",
               delegate
               {
                   UIGuildRequest.TransferChairman(managementMember.infoVo.playerId);
                   panel.memberView.OnManagementMember = null;
               });
        };

        panel.OnKick = delegate (GameObject g)
        {
            UIGuildNetVo.UnionMeneberVo managementMember = panel.memberView.OnManagementMember.CurData;
            // Plain members can never kick, and nobody can kick the president or someone of their
            // own position. An elder may therefore kick only targets that are neither president
            // nor elder.
            if (UIGuildDataMgr.instance.guildData.myPosition == GuildPosition.MEMENBER ||
                managementMember.position == GuildPosition.PRESIDENT||
                managementMember.position == UIGuildDataMgr.instance.guildData.myPosition) return;

            UIDialog.ShowTwoBtn(Language.text("ui_guild_KickMember", managementMember.infoVo.name),
               "ui_yes", "ui_no",
               delegate
               {
                   UIGuildRequest.KickMember(managementMember.infoVo.playerId);
                   panel.memberView.OnManagementMember = null;
               });
        };

        panel.OnChangeNovice = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildNotice);
        };

        panel.OnLevelUp = delegate (GameObject g)
        {
            UIGuildNetVo.GetUnionInfoSVo m_guildData = UIGuildDataMgr.instance.guildData;

            // The last entry of all level configs is taken as the top level, which relies on the
            // configs being ordered by level.
            UnionLevelCfg maxLvCfg = ListUtil.GetLast(BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>.instance.GetAllCfg());

            // At the top level the button does nothing.
            if (m_guildData.unionLv == maxLvCfg.id) return;

            if(m_guildData.unionLv < maxLvCfg.id)
            {
                // Below the top, the next level's config replaces it and its needHonor becomes the
                // cost; for example, at level 3 the level 4 config is used. Above the top id, the
                // last config is kept.
                maxLvCfg = BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>.instance.GetCfg(m_guildData.unionLv + 1);
            }
            
            // Honor equal to the cost is enough. The confirm button calls GuildUpLevel directly.
            if(m_guildData.honor >= maxLvCfg.needHonor)
            {
                UIDialog.ShowTwoBtn(Language.text("ui_guild_upLevelTips", maxLvCfg.needHonor), UIGuildRequest.GuildUpLevel, null);
            }
            else
            {
                UIDialog.Show(Language.text("ui_guild_cantUpLv", maxLvCfg.needHonor));
            }
        };

        // Two of the four handlers take a bool that sets the apply and event red point marks.
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_OnChangeMessage, panel.RefreshData);
            MessageCenter.AddMessage(EMessage.Guild_Member_Refresh, panel.RefreshMember);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_GuildApply, panel.infoView.SetApplyMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_GuildEvent, panel.SetEventMark);
        };
        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_OnChangeMessage, panel.RefreshData);
            MessageCenter.RemoveMessage(EMessage.Guild_Member_Refresh, panel.RefreshMember);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_GuildApply, panel.infoView.SetApplyMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_GuildEvent, panel.SetEventMark);
        };
    }
}
