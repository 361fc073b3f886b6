/*
 * Adds a long press to UIEventListener. AddDelayPress hooks OnDelayPress onto onPress, which
 * starts a one-shot timer when pressed and cancels it when released. The callback therefore gets
 * true only if the press outlasts delay, and it gets false on every release, whether or not the
 * timer fired.
 */
using UnityEngine;

/// <summary>
/// 事件监听，多了长按：按住 delay 毫秒后回调 (go, true)，松开时回调 (go, false)
/// </summary>
public class MyEventListener : UIEventListener
{
    private BoolDelegate delayPress;

    private int delayTime;

    public static new MyEventListener Get(GameObject go)
    {
        MyEventListener listener = go.GetComponent<MyEventListener>();
        if (listener == null)
            listener = go.AddComponent<MyEventListener>();
        return listener;
    }

    public void AddDelayPress(BoolDelegate callback, int delay)
    {
        delayPress = callback;
        delayTime = delay;
        // Removing the handler before adding it keeps repeated AddDelayPress calls from
        // subscribing it twice; only the latest callback and delay are kept.
        onPress -= OnDelayPress;
        onPress += OnDelayPress;
    }

    private void OnDelayPress(GameObject go, bool isPressed)
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(OnPressHeld);
        if (isPressed)
        {
            TimerBaseManager<TimerManager>.instance.DoOnce(delayTime, OnPressHeld);
        }
        else if (delayPress != null)
        {
            delayPress(go, false);
        }
    }

    private void OnPressHeld()
    {
        if (delayPress != null)
            delayPress(gameObject, true);
    }
}
