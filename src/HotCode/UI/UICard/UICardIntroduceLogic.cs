/*
 * Lets the card details view close itself through Hide.
 */
using UnityEngine;

/// <summary>
/// 角色信息展示界面
/// </summary>
public class UICardIntroduceLogic : UIBaseLogic<UICardIntroduceView>
{
	protected override void InitPanel()
	{
		panel.OnHide = (go) => { Hide(); };
	}
}
