/*
 * Wraps one language row of the list. The row's Selected and Normal child objects show its state,
 * and Selected being active is the state itself. Selecting a row reports it to the parent panel,
 * whose OnSelect setter deselects the previous row. This keeps at most one row selected.
 */
using UnityEngine;

public class UISelectLanguageItem
{
    private UISelectLanguagePanel parent;
    internal LanguageTypeCfg CurCfg;
    private GameObject Selected;
    private UILabel LLLLabel_S;
    private GameObject Normal;
    private UILabel LLLLabel_N;

    public UISelectLanguageItem(GameObject go, UISelectLanguagePanel parent)
    {
        this.parent = parent;
        Selected = GameObjectUtil.FindChild(go, "Selected");
        LLLLabel_S = GameObjectUtil.FindChildComponent<UILabel>(Selected, "LLLLabel");
        Normal = GameObjectUtil.FindChild(go, "Normal");
        LLLLabel_N = GameObjectUtil.FindChildComponent<UILabel>(Normal, "LLLLabel");
        MyEventListener.Get(go).onClick = delegate(GameObject g)
        {
            // A click only selects. Clicking a row that is already selected does nothing, so a
            // click cannot clear the selection.
            if (!IsSelect)
                IsSelect = true;
        };
    }

    internal bool IsSelect
    {
        get { return Selected.activeSelf; }
        set
        {
            Selected.SetActive(value);
            Normal.SetActive(!value);
            // Setting the row to false does not clear the parent's OnSelect; only a new selection
            // replaces it.
            if (value)
                parent.OnSelect = this;
        }
    }

    internal void UpdateItem(LanguageTypeCfg languageTypeCfg)
    {
        CurCfg = languageTypeCfg;
        // Both labels get the same description, so the text stays the same when the row switches
        // state.
        LLLLabel_N.text = LLLLabel_S.text = languageTypeCfg.description;
    }
}
