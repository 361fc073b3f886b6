/*
 * Wires the change-icon panel, which handles either the head icon or the title depending on
 * panel.isChangeHead. A head icon that equals the current one shows a notice and leaves the panel
 * open; otherwise the change is confirmed in a dialog. For a title, the request is sent at once.
 */
using UIFramework;
using System;
/**
 * @brief 更换图标
 */
public class UISettingChangeIconLogic : UIBaseLogic<UISettingChangeIconPanel>
{
    protected override void InitPanel()
    {
        panel.OnChange = g =>
         {
             if (panel.isChangeHead)
             {
                 //check head
                 if (panel.IconOnSelect.CurCfg.icon.CompareTo(PlayerData.playerVo.icon) == 0)
                 {
                     UIDialog.Show("ui_setting_icon_isCurrent");
                     return;
                 }
                 UIDialog.ShowTwoBtn(Language.text("ui_setting_ChangeIcon_Tips"), () =>
                 {
                     UIRoleRequest.ChangePlayerIcon(panel.IconOnSelect.CurCfg.icon);
                 }, null);
             }
             else 
             {
                 // No title selected sends an empty string.
                 UIRoleRequest.ChangePlayerTitle(panel.TitleOnSelect == null ? string.Empty : panel.TitleOnSelect.CurCfg.icon);
             }
             // Posted right after the confirm dialog is shown, before the player answers.
             MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeIcon);
         };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeIcon);
        };
    }
}
