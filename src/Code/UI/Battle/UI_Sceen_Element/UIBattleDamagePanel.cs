/*
 * Spawns a damage popup under this panel for each damage value it receives.
 */
using UIFramework;
using UnityEngine;
using battle;

public class UIBattleDamagePanel : UIBasePanel
{
    public UIBattleDamagePanel()
    {

    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        gameObject.name = "UIBattleDamagePanel";
    }

    public void CreateDamage(DamageVo damageVo)
    {
        GameObject win = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/PART_Damage");
        // The prefab must already carry a UIDamageItem. No reference to the popup is kept after
        // SetDamage.
        UIDamageItem damage = GameObjectUtil.AddChild(gameObject, win).GetComponent<UIDamageItem>();
        damage.SetDamage(damageVo);
    }
}
