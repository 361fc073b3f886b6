/**
 * @brief 设置 关于 逻辑
 */
public class UISettingAboutLogic : UIBaseLogic<UISettingAboutPanel>
{
    /// <summary>
    /// Nothing to wire up; the panel restarts its own tween on show.
    /// </summary>
    protected override void InitPanel() { }
}
