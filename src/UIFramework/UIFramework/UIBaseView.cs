/*
 * Base for a sub-view that wraps one GameObject: subclasses redraw in UpdateView, and by default
 * HideView deactivates the object.
 */
using UnityEngine;

/// <summary>
/// 界面内的一块子视图
/// </summary>
public abstract class UIBaseView
{
    public GameObject go;

    protected UIBaseView(GameObject go)
    {
        this.go = go;
    }

    public abstract void UpdateView();

    public virtual void HideView()
    {
        go.SetActive(false);
    }
}
