/*
 * Logic for the notice panel; InitPanel wires nothing.
 */
using UIFramework;

/// <summary>
/// UINotice界面逻辑
/// </summary>
public class UINoticeLogic : UIBaseLogic<UINoticePanel>
{
    protected override void InitPanel()
    {
 
    }
}
