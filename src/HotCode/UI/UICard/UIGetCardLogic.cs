/*
 * Handles the exit and details buttons of the card draw panel; quitting destroys any shown model,
 * hides the panel and then has UIGetCardMgr check its queue.
 */
using UnityEngine;

/// <summary>
/// 抽卡界面
/// </summary>
public class UIGetCardLogic : UIBaseLogic<UIGetCardPanel>
{
	protected override void InitPanel()
	{
		panel.OnGetQuit = (go) =>
		{
			// Exit clicks are ignored while GetCardPanel is inactive.
			if (!panel.GetCardPanel.activeSelf)
			{
				return;
			}
			if (panel.model != null)
			{
				panel.model.Destroy();
				panel.model = null;
			}

			MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GetCard);
			PureSingleton<UIGetCardMgr>.instance.CheckQueue();
		};

		//显示描述界面
		panel.OnDetails = (go) => { panel.ShowIntroduce(true); };

		panel.OnDetailsQuit = (go) => { panel.ShowIntroduce(false); };
	}
}
