/*
 * Base class for the sub-views inside UIBagPanel. The constructor stores the parent panel and root
 * GameObject and then calls the subclass's OnBindPanelElements, so that binding runs before any
 * subclass constructor body. ShowView and HideView toggle the root only when isShow actually
 * changes, and Dispose just hides.
 */
using UnityEngine;

public abstract class UIBagBaseView : IDispose
{
    protected UIBagPanel parentPanel;
    public bool isShow;
    internal GameObject go;

    protected abstract void OnBindPanelElements();
    public UIBagBaseView(UIBagPanel parent, GameObject go)
    {
        this.parentPanel = parent;
        this.go = go;

        OnBindPanelElements();
    }

    public virtual UIBagBaseView ShowView()
    {
        if (this.isShow)
        {
            return this;
        }
        this.isShow = true;
        GameObjectUtil.SetActive(go, true);
        return this;
    }

    public virtual void HideView()
    {
        if (!this.isShow)
        {
            return;
        }
        this.isShow = false;
        GameObjectUtil.SetActive(go, false);
    }


    public virtual void Dispose()
    {
        this.HideView();
    }
}
