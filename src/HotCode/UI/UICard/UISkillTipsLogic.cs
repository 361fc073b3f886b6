/*
 * Binds no callbacks or observers; InitPanel is empty.
 */
using UnityEngine;

/// <summary>
/// 技能消耗、技能释放提示界面逻辑
/// </summary>
public class UISkillTipsLogic : UIBaseLogic<UISkillTipsPanel>
{
	protected override void InitPanel()
	{

	}
}
