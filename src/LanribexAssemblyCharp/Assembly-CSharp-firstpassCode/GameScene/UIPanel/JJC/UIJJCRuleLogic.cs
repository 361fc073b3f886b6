/// <summary>
/// Controller for the arena rules panel; its close button posts Hide_View for JJCRule.
/// </summary>
public class UIJJCRuleLogic : UIBaseLogic<UIJJCRulePanel>
{
	protected override void InitPanel()
	{
		panel.OnClose = ( g ) =>
		{
			MessageCenter.PostMessage( EMessage.Hide_View , UIFramework.EPanelID.JJCRule );
		};
	}
}
