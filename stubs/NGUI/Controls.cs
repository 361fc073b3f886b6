// Stand-in for NGUI's controls (UIToggle, UIInput, UISlider, UIScrollBar, UIPopupList): their values and change callbacks.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    /// <summary>Toggles sharing a non-zero group: turning one on turns the others off.</summary>
    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool started, active;

    public bool value
    {
        get { return started ? active : startsActive; }
        set
        {
            if (!started) startsActive = value;
            else if (group == 0 || value) Set(value);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void Start()
    {
        started = true;
        active = startsActive;
    }
    void OnClick() { if (enabled) value = !value; }

    void Set(bool state)
    {
        if (active == state) return;
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group) t.Set(false);
        active = state;
        EventDelegate.Execute(onChange);
    }
}

/// <summary>
/// In this stub value is a plain field; in NGUI, setting value also updates the label and runs
/// onChange.
/// </summary>
public class UIInput : MonoBehaviour
{
    public string value = "";
}

/// <summary>
/// This stub only stores the clamped value and runs onChange; NGUI's bar also redraws its
/// foreground and thumb.
/// </summary>
public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float current = 1f;

    public float value
    {
        get { return current; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (current == v) return;
            current = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UIProgressBar { }

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string selected;

    public string value
    {
        get { return selected; }
        set
        {
            if (selected == value) return;
            selected = value;
            if (value != null) EventDelegate.Execute(onChange);
        }
    }

    /// <summary>The data added with the selected item.</summary>
    public object data
    {
        get
        {
            int i = items.IndexOf(selected);
            return i > -1 && i < itemData.Count ? itemData[i] : null;
        }
    }

    public void AddItem(string text, object data)
    {
        items.Add(text);
        itemData.Add(data);
    }

    public void Clear()
    {
        items.Clear();
        itemData.Clear();
    }
}
