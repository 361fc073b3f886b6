/*
 * Wires the rename panel: on change it checks the diamond cost, then the input length, then asks
 * for confirmation before sending the trimmed name.
 */
using System;
using UIFramework;

	/**
	 * @brief 更换名称
	 */
public class UISettingChangeNameLogic : UIBaseLogic <UISettingChangeNamePanel>
{
    protected override void InitPanel() 
    {
        panel.OnChange = g =>
        {
            // Returns early when diamonds are short, before the length check.
            if (!UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.player_change_name)) { return; }
            // The length is checked on the raw input, before the trimming done when sending.
            if (VerifyInputUtil.VerifyInputLength(panel.Input.value, WorldRule.player_change_name_shortLength, WorldRule.player_change_name_longLength))
            {

                UIDialog.ShowTwoBtn(Language.text("ui_setting_ChangeNameTips", WorldRule.player_change_name), "ui_yes", "ui_no", () =>
                 {
                     MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeName);
                     UIRoleRequest.ChangePlayerName(panel.Input.value.Trim());
                     // Cleared only after the request is sent, so a refused dialog keeps the typed
                     // name.
                     panel.Input.value = string.Empty;
                 });
            }
        };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeName);
        };
     }
}
