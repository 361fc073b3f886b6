// Stand-in for NGUI's event side: EventDelegate, UIEventListener, UIButton and UICamera with its click and drag delivery.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (!list.Exists(d => d != null && d.callback == callback)) list.Add(new EventDelegate(callback));
    }

    internal static void Set(List<EventDelegate> list, EventDelegate del)
    {
        list.Clear();
        list.Add(del);
    }

    internal static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
            if (d != null && d.callback != null) d.callback();
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public static VoidDelegate onClick;

    static readonly List<UICamera> list = new List<UICamera>();
    static GameObject pressed;
    /// <summary>The object under the touch: the surface a dragged item is dropped on.</summary>
    internal static GameObject hoveredObject;

    public static Camera mainCamera { get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; } }
    /// <summary>True while a touch is on a UI object.</summary>
    public static bool isOverUI { get { return pressed != null; } }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>
    /// A touch pressed and released on go, as NGUI delivers it: OnPress(true), OnPress(false), the global
    /// onClick, then OnClick, each sent to every component of go. False when go takes no touch.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (!Touchable(go)) return false;
        pressed = go;
        try
        {
            Notify(go, "OnPress", true);
            Notify(go, "OnPress", false);
            if (onClick != null) onClick(go);
            Notify(go, "OnClick", null);
        }
        finally { pressed = null; }
        return true;
    }

    /// <summary>
    /// A touch pressed on go, moved by delta and released over surface, as NGUI delivers it: OnPress(true), OnDragStart,
    /// OnDrag(delta), OnDragEnd (where a UIDragDropItem drops on the surface), OnPress(false); no click. False when go takes no touch.
    /// </summary>
    public static bool Drag(GameObject go, Vector2 delta, GameObject surface)
    {
        if (!Touchable(go)) return false;
        pressed = go;
        try
        {
            Notify(go, "OnPress", true);
            Notify(go, "OnDragStart", null);
            Notify(go, "OnDrag", delta);
            hoveredObject = surface;
            Notify(go, "OnDragEnd", null);
            Notify(go, "OnPress", false);
        }
        finally { pressed = hoveredObject = null; }
        return true;
    }

    /// <summary>An active object takes a touch unless its collider is switched off: NGUI's raycast passes it by.</summary>
    public static bool Touchable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.GetComponent<Collider>();
        return c == null || c.enabled;
    }

    static void Notify(GameObject go, string message, object arg)
    {
        if (go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }
}
