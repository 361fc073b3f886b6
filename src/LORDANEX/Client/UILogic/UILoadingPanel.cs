/*
 * Two loading screens share one panel class. UILoadingPanel and UILoadingScenePanel both show a
 * slider and a label. Their logic classes differ only in the message they listen to:
 * Loading_Set_Value or Loading_Map_Set_Value. Each logic hooks panel.SetValue through AddObserver
 * and RemoveObserver, so a posted float and string move the slider and set the text. Every show
 * starts again from 0 with empty text.
 */
using UIFramework;

/// <summary>
/// 启动时的加载界面，进度来自 Loading_Set_Value
/// </summary>
public class UILoadingPanel : UIBasePanel
{
    UISlider slider;
    UILabel label;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        slider = GameObjectUtil.FindChildComponent<UISlider>(transform, "Slider");
        label = GameObjectUtil.FindChildComponent<UILabel>(transform, "Slider/Label");
    }

    protected override void OnShowPanel()
    {
        SetValue(0f, string.Empty);
    }

    public void SetValue(float value, string text)
    {
        // The float is written straight to the slider without clamping, so senders supply the
        // range the slider expects.
        slider.value = value;
        label.text = text;
    }
}

/// <summary>
/// 切换场景时的加载界面，进度来自 Loading_Map_Set_Value
/// </summary>
public class UILoadingScenePanel : UILoadingPanel
{
}

public class UILoadingLogic : UIBaseLogic<UILoadingPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () => MessageCenter.AddMessage<float, string>(EMessage.Loading_Set_Value, panel.SetValue);
        panel.RemoveObserver = () => MessageCenter.RemoveMessage<float, string>(EMessage.Loading_Set_Value, panel.SetValue);
    }
}

public class UILoadingSceneLogic : UIBaseLogic<UILoadingScenePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () => MessageCenter.AddMessage<float, string>(EMessage.Loading_Map_Set_Value, panel.SetValue);
        panel.RemoveObserver = () => MessageCenter.RemoveMessage<float, string>(EMessage.Loading_Map_Set_Value, panel.SetValue);
    }
}
