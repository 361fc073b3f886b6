/*
 * Keeps one flag item per actor, each a prefab instance under this panel. Items are keyed by actor
 * so later messages can destroy, show or hide them. Calls for an actor with no flag do nothing.
 */
using System.Collections.Generic;
using battle;
using UIFramework;
using UnityEngine;

public class UIActorTopFlagPanel : UIBasePanel
{
    private readonly Dictionary<HBattleActor, UIActorTopFlagItem> _dictionary = new Dictionary<HBattleActor, UIActorTopFlagItem>();

    public UIActorTopFlagPanel()
    {

    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        // Renames the panel's object to this fixed string, which differs from the class name.
        gameObject.name = "UIBattleWinFlagPanel";
    }

    public void CreateActorTopFlag(HBattleActor actor, EActorTopFlag topFlag)
    {
        GameObject winTopFlag = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/WinTopFlag");
        UIActorTopFlagItem win = GameObjectUtil.AddChild2(gameObject, winTopFlag).AddComponent<UIActorTopFlagItem>().Init(actor, topFlag);
        // Each actor may hold only one flag; Dictionary.Add throws on a duplicate key.
        _dictionary.Add(actor, win);
    }

    public void DestroyActorTopFlag(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            // The object is destroyed before the entry is removed, while the lookup still holds
            // it.
            GameObjectUtil.Destroy(_dictionary[actor].gameObject);
            _dictionary.Remove(actor);
        }
    }
    public void ShowActorTopFlag(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            _dictionary[actor].gameObject.SetActive(true);
        }
    }

    public void HideActorTopFlag(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            _dictionary[actor].gameObject.SetActive(false);
        }
    }
}
