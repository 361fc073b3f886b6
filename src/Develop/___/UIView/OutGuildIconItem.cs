/*
 * Wraps one entry of the guild icon-change panel. Clicking the entry's object shows its "Selected"
 * marker and makes the entry the parent panel's OnSelectItem.
 */
using UnityEngine;

public class UIGuildIconItem
{
    internal UISprite Icon;
    UIGuildChangeIconPanel parentPanel;
    GameObject Selected;
    public UIGuildIconItem(GameObject go,UIGuildChangeIconPanel parent)
    {
        parentPanel = parent;
        Icon = GameObjectUtil.FindChildComponent<UISprite>(go, "DI");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        MyEventListener.Get(go).onClick = _ =>
        {
            isSelected = true;
        };
    }

    internal bool isSelected
    {
        // The selection state is the marker object's active flag, so no separate bool has to be
        // kept in sync.
        get { return Selected.activeSelf; }
        set
        {
            Selected.SetActive(value);
            // Only true is reported to the parent. Setting false hides the marker but does not
            // touch the panel's OnSelectItem.
            if (value)
            {
                parentPanel.OnSelectItem = this;
            }
        }
    }
}
