/*
 * Places a target marker over each battle actor that a selected skill can hit, and removes the
 * markers again. The public show methods turn grid cells into actors through
 * HBattleAttackTargetUtil.GetAttackTarget and pass each actor to AddAttackTargetFlay, which
 * records the new marker in flagList. Ordinary markers are recycled through the _pool queue by
 * TakeOneFlag and PutOneFlag. Large-boss actors get a marker built from a separate effect, and
 * markers whose IsLarge is set are destroyed on release rather than pooled. ClearTargetFlag
 * releases every marker in flagList and empties it, so flagList holds only markers that are
 * currently shown.
 */
using battle;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBattleTargetFlagPanel : UIBasePanel
{

    /// <summary>
    /// Effect prefab for ordinary markers, loaded on the first CreateFlag call and reused
    /// afterwards. If the load returns null, the field stays null and every later CreateFlag call
    /// tries the load again.
    /// </summary>
    GameObject targetFlagPrefab;
    /// <summary>
    /// Markers currently on screen, at most one per actor, because AddAttackTargetFlay skips actors
    /// that already have one.
    /// </summary>
    List<HActorAttackFlag> flagList = new List<HActorAttackFlag>();

    /// <summary>
    /// Hidden ordinary markers kept for reuse. PutOneFlag fills it and TakeOneFlag drains it before
    /// any new object is created.
    /// </summary>
    Queue<HActorAttackFlag> _pool = new Queue<HActorAttackFlag>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;

    }

    protected override void OnBindPanelElements()
    {
        gameObject.name = "UIBattleTargetFalgPanel";
    }

    /// <summary>
    /// 添加技能可攻击目标点
    /// </summary>
    public void ShowAttackTargetFlag(List<Vector2> rangeList, SkillCfg cfgSkill)
    {
        // Nothing is shown when there is no skill config, when the skill needs no selection, or
        // while auto AI is on.
        if (cfgSkill == null || cfgSkill.isNotNeedSelect || PureSingleton<HBattleDataMgr>.instance.autoAI)
            return;

        // Existing markers are cleared first, so this overload replaces the display.
        // ShowExplodeTargetFlag below does not clear, so it adds to what is already shown.
        ClearTargetFlag();
        List<HBattleActor> actorList = HBattleAttackTargetUtil.GetAttackTarget(rangeList, cfgSkill.targetType);
        ShowAttackTargetFlag(actorList, cfgSkill);
    }

    /// <summary>
    /// 显示爆炸技能目标
    /// </summary>
    public void ShowExplodeTargetFlag(List<Vector2> rangeList, SkillCfg cfgSkill)
    {
        if (cfgSkill == null || cfgSkill.isNotNeedSelect || PureSingleton<HBattleDataMgr>.instance.autoAI)
            return;

        // Markers already on screen stay. Actors that already have a marker are skipped by the
        // duplicate check in AddAttackTargetFlay.
        List<HBattleActor> actorList = HBattleAttackTargetUtil.GetAttackTarget(rangeList, cfgSkill.targetType);
        ShowAttackTargetFlag(actorList, cfgSkill);
    }

    void ShowAttackTargetFlag(List<HBattleActor> actorList, SkillCfg cfgSkill)
    {
        actorList.ForEach(
            (HBattleActor actor) =>
            {
                AddAttackTargetFlay(actor, cfgSkill);
            });
    }

    /// <summary>
    /// 添加攻击目标点
    /// </summary>
    void AddAttackTargetFlay(HBattleActor actor, SkillCfg cfgSkill)
    {
        // An actor that is already marked is skipped. This keeps repeated or overlapping range
        // lists from stacking markers on one actor. The check is a linear search of flagList.
        if (flagList.Find(f => f.targetActor == actor) != null)
        {
            return;
        }
        HActorAttackFlag flag = null;
        // Large bosses always get a newly created marker from CreateLargeFlag and never draw from
        // the pool.
        if (actor.actorInfo.isLargeBoss)
        {
            flag = CreateLargeFlag();
        }
        else
        {
            flag = TakeOneFlag();
        }
        // Each marker is set up with this panel's object, its actor and the skill's targetIsEnemy
        // flag before it is tracked.
        flag.SetCamp(gameObject, actor, cfgSkill.targetIsEnemy);
        flagList.Add(flag);
    }

    /// <summary>
    /// 清除攻击提示
    /// </summary>
    public void ClearTargetFlag()
    {
        // Every shown marker goes back through PutOneFlag, which pools or destroys it, before the
        // list is emptied. No marker stays visible after this call.
        flagList.ForEach(PutOneFlag);
        flagList.Clear();
    }

    protected override void PanelWillDestroy()
    {
        _pool.Clear();
    }

    public HActorAttackFlag TakeOneFlag()
    {
        // A pooled marker was deactivated by PutOneFlag, so it is switched back on before it is
        // handed out.
        if (_pool.Count > 0)
        {
            HActorAttackFlag flag = _pool.Dequeue();
            flag.gameObject.SetActive(true);
            return flag;
        }
        return CreateFlag();
    }

    public void PutOneFlag(HActorAttackFlag flag)
    {
        // 大Boss的Flag是另外的粒子，不用缓存
        if (flag.IsLarge)
        {
            GameObjectUtil.Destroy(flag);
            return;
        }

        // Ordinary markers are hidden instead of destroyed, so TakeOneFlag can hand them out
        // again.
        flag.gameObject.SetActive(false);
        _pool.Enqueue(flag);
    }

    private HActorAttackFlag CreateFlag()
    {
        if (targetFlagPrefab == null)
        {
            targetFlagPrefab = HBattleResCache.LoadFx("FX_mubiao");
        }

        GameObject targetNode = null;
        // If the effect cannot be loaded, an empty child object is used instead, so the caller
        // still gets a marker component.
        if (targetFlagPrefab == null)
        {
            targetNode = NGUITools.AddChild(gameObject);
        }
        else
        {
            targetNode = GameObjectUtil.AddChild(gameObject, targetFlagPrefab);
        }
        // The marker component is added at runtime to the new child of this panel's object.
        return targetNode.AddComponent<HActorAttackFlag>();
    }

    /// <summary>
    /// 创建大Boss的目标爆炸效果
    /// </summary>
    /// <returns></returns>
    private HActorAttackFlag CreateLargeFlag()
    {
        // The large effect is loaded on every call and is not kept in a field.
        var faintPrefab = HBattleResCache.LoadFx("FX_mubiao2");
        GameObject targetNode = null;
        if (faintPrefab == null)
        {
            targetNode = NGUITools.AddChild(gameObject);
        }
        else
        {
            targetNode = GameObjectUtil.AddChild(gameObject, faintPrefab);
        }
        return targetNode.AddComponent<HActorAttackFlag>();
    }
}
