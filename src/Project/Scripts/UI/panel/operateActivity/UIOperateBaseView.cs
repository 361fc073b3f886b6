/*
 * Base of the tab views: the constructor stores the root GameObject and parent panel, then calls
 * OnBindPanelElements before subclass constructor bodies run.
 */
using UnityEngine;

public abstract class UIOperateBaseView
{
    protected UIOperatePanel parentPanel;
    protected GameObject go;

    public abstract void OnBindPanelElements();
    public abstract void UpdateView(bool wantReset=true);
    public abstract void HideView();
    public UIOperateBaseView(GameObject go, UIOperatePanel parent)
    {
        this.go= go;
        parentPanel = parent;
        OnBindPanelElements();
    }
}
