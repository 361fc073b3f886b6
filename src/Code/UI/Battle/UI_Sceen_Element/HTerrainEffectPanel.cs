/*
 * Shows effects for the terrain under the current active actor: a rise or fall marker on the
 * actor, an attack up or down marker, and a marker for the tile attribute. ActorChange clears the
 * old effects and rebuilds them from the node state at the actor's position. Update keeps the
 * attack and attribute markers over the actor's model top in UI space each frame. All state is
 * read from the battle data manager.
 */
using UIFramework;
using UnityEngine;
using battle;

public class HTerrainEffectPanel : UIBasePanel
{
    private GameObject FX_shuxing;
    private GameObject FX_atk;
    private GameObject FX_sheng;
    public HTerrainEffectPanel()
    {
        
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        gameObject.name = "HTerrainEffectPanel";
    }

    public void ActorChange(HBattleActor actor)
    {
        ActorChange();
    }

    public void ActorChange()
    {
        GameObjectUtil.Destroy(FX_shuxing);
        GameObjectUtil.Destroy(FX_atk);
        GameObjectUtil.Destroy(FX_sheng);
        // Only a non-enemy current actor gets effects. Nothing is shown under auto AI, during plot
        // playback, for enemies, or when there is no current actor.
        if (HBattleDataMgr.instance.autoAI || actorInfo == null || actorInfo.isEnemy || HBattlePlotMgr.instance.isPlaying)
        {
            return;
        }
        // Normal means the terrain neither helps nor hinders this element, so only the attribute
        // marker may appear.
        var isBeneficial = BuffCfgHelper.instance.IsBeneficial(currAtt, actorInfo.ElementType());
        if (isBeneficial != EBeneficialState.Normal)
        {
            var FX_sheng = HBattleResCache.LoadFx(isBeneficial == EBeneficialState.Beneficial ? "FX_sheng_shan" : "FX_sheng_jiang");
            if (FX_sheng)
            {
                // This effect is parented to the actor itself. The other two sit in the panel and
                // are moved by Update.
                this.FX_sheng = GameObjectUtil.AddChild(curActor.gameObject, FX_sheng);
            }
            var FX_atk = HBattleResCache.LoadFx(isBeneficial == EBeneficialState.Beneficial ? "FX_atk_shang" : "FX_atk_xia");
            if (FX_atk)
            {
                this.FX_atk = GameObjectUtil.AddChild(gameObject, FX_atk);
            }

        }
        if (currAtt != EMapAttribute.None && currAtt != EMapAttribute.Barrier && currAtt != EMapAttribute.Purple)
        {
            // The attribute's enum value, padded to two digits, picks the effect; a value of 3
            // loads FX_shuxing03.
            GameObject FX_shuxing = HBattleResCache.LoadFx("FX_shuxing" + ((int)currAtt).ToString().PadLeft(2, '0'));
            if (FX_shuxing)
            {
                this.FX_shuxing = GameObjectUtil.AddChild(gameObject, FX_shuxing);
            }
        }
    }
    private void Update()
    {
        if (Camera.main != null && curActor != null)
        {
           var v = Camera.main.WorldToScreenPoint(curActor.modelTop.position);
            v.z = 0;
            v = UICamera.mainCamera.ScreenToWorldPoint(v);
            if (FX_shuxing)
            {
                FX_shuxing.transform.position = v;
            }
            if (FX_atk)
            {
                FX_atk.transform.position = v;
            }
        }
    }

    EMapAttribute currAtt
    {
        get { return HBattleNodeUtil.instance.GetNodeState(actorInfo.vector2).attribute; }
    }

    HBattleActorInfo actorInfo { get { return HBattleDataMgr.instance.curActorInfo; } }
    HBattleActor curActor { get { return HBattleDataMgr.instance.curActivityActor; } } 
}
