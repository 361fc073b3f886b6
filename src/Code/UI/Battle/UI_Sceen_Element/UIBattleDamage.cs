/*
 * Subscribes the damage panel to add-damage messages so each message spawns one damage popup, and
 * unsubscribes on destroy.
 */
using UIFramework;
using battle;

public class UIBattleDamageLogic : UIBaseLogic<UIBattleDamagePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Battle_Add_Damage, new Handler<DamageVo>(panel.CreateDamage));
        };
        panel.DestroyObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Add_Damage, new Handler<DamageVo>(panel.CreateDamage));
        };
    }
}
