/*
 * Holds one health bar item per actor under this panel, keyed by actor. Creating a bar loads the
 * prefab, initialises it and pushes the actor's current HP. The other handlers act only when the
 * actor already has a bar.
 */
using System.Collections.Generic;
using battle;
using UIFramework;
using UnityEngine;

public class UIBattleActorHpPanel : UIBasePanel
{
    private readonly Dictionary<HBattleActor, UIBattleActorHpItem> _dictionary = new Dictionary<HBattleActor, UIBattleActorHpItem>();

    public UIBattleActorHpPanel()
    {

    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        gameObject.name = "UIBattleActorHpPanel";
    }

    public void UpdateHp(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            _dictionary[actor].SetHp(actor.actorInfo.hp);
        }
    }

    public void CreateUiActorHp(HBattleActor actor)
    {
        GameObject uiActorHp = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/PART_BattleActorHp");
        UIBattleActorHpItem hpItem = GameObjectUtil.AddChild2(gameObject, uiActorHp).AddComponent<UIBattleActorHpItem>().Init(actor);
        // A second Add_Actor for the same actor throws here, since a key may appear only once.
        _dictionary.Add(actor, hpItem);
        // Init shows full health; this call starts the bar moving to the actor's actual HP, so an
        // actor that enters damaged animates down.
        UpdateHp(actor);
    }

    public void DestroyUiActorHp(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            GameObjectUtil.Destroy(_dictionary[actor].gameObject);
            _dictionary.Remove(actor);
        }
    }
    public void ShowUiActorHp(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            _dictionary[actor].gameObject.SetActive(true);
        }
    }

    public void HideUiActorHp(HBattleActor actor)
    {
        if (_dictionary.ContainsKey(actor))
        {
            _dictionary[actor].gameObject.SetActive(false);
        }
    }
}
