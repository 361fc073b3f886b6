/*
 * Base for welfare pages: the constructor stores the root object and panel, then calls
 * OnBindPanelElements before any subclass constructor body runs.
 */
using UnityEngine;

public abstract class UIWelfareBaseView {
    protected UIWelfarePanel parentPanel;
    protected GameObject go;
    public UIWelfareBaseView(GameObject go, UIWelfarePanel parent) {
        this.go = go;
        parentPanel = parent;
        OnBindPanelElements();
    }

    public abstract void OnBindPanelElements();
    public abstract void UpdateView();
    public abstract void HideView();
}
