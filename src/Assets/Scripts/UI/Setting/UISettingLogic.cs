/**
 * @brief 设置逻辑
 */
public class UISettingLogic : UIBaseLogic<UISettingPanel>
{
	private int trash;
			/// <summary>
			/// Connects each panel and user-view callback to a message or request; it has no state
			/// of its own.
			/// </summary>
			protected override void InitPanel()
		{
			panel.OnQuit = g =>
			{
                // Settings are saved before the panel hides.
                SettingData.SaveUserSetting();
				MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Setting);
			};
			panel.userView.OnBinding = g =>
			{
				// Visitor accounts open account creation in bind mode; other accounts open the
				// account-question panel.
				if (PlayerData.accountVo.visitor)
				{
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CreateAccount, new UIFramework.PanelData(UIAccountCreatePanelType.Bind));
				}
				else
				{
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.AccountQuestion);
				}
			};
			panel.userView.OnChangeHead = g =>
			{
				// The same ChangeIcon panel serves both cases, given true here and false for the
				// title.
				MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeIcon, new UIFramework.PanelData(true));
			};
            panel.userView.OnChangeTitle = g =>
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeIcon, new UIFramework.PanelData(false));
            };
			panel.userView.OnQuitGame = g =>
			{
				UILoginMgr.Logout();
			};
			panel.userView.OnQuitGuild = g => 
			{
				// Leaving the guild happens only after the player confirms.
				UIDialog.ShowTwoBtn("ui_guild_QuitTips", UIGuildRequest.ExitGuild);
			};
			panel.userView.OnSetName = g =>
			{
				MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeName);
			};
			panel.AddObserver = () =>
			{
				MessageCenter.AddMessage(EMessage.Level_Refresh, panel.userView.RefreshLevel);
				MessageCenter.AddMessage(EMessage.Setting_ChangeIcon, panel.userView.RefreshPlayerIcon);
				MessageCenter.AddMessage(EMessage.Setting_ChangeName, panel.userView.RefreshPlayerName);
				MessageCenter.AddMessage(EMessage.GuildID_Refresh, panel.userView.RefreshGuild);
				MessageCenter.AddMessage(EMessage.Bind_Mibao_Success, panel.userView.RefreshChangeBtn);
			};
			// Removes the same handler instances that AddObserver added, so each pair must stay in
			// step.
			panel.RemoveObserver = () =>
			{
				MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.userView.RefreshLevel);
				MessageCenter.RemoveMessage(EMessage.Setting_ChangeIcon, panel.userView.RefreshPlayerIcon);
				MessageCenter.RemoveMessage(EMessage.Setting_ChangeName, panel.userView.RefreshPlayerName);
				MessageCenter.RemoveMessage(EMessage.GuildID_Refresh, panel.userView.RefreshGuild);
				MessageCenter.RemoveMessage(EMessage.Bind_Mibao_Success, panel.userView.RefreshChangeBtn);
			};
		}

	public int Trash
	{
		get
		{ if (trash == 0) { return 0; } if(trash != 0) { return trash; } return 0; }
	}
}
