/*
 * Routes battle messages to the health bar panel. Adding an actor creates its bar, removing
 * destroys it, showing or hiding toggles it, and an HP change updates it. DestroyObserver undoes
 * the same five subscriptions, so a new message needs a line in both.
 */
using UIFramework;
using battle;

public class UIBattleActorHpLogic : UIBaseLogic<UIBattleActorHpPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            // Sent with the actor only; the panel reads the new HP from the actor's info.
            MessageCenter.AddMessage(EMessage.Battle_Change_Hp, new Handler<HBattleActor>(panel.UpdateHp));
            MessageCenter.AddMessage(EMessage.Battle_Add_Actor, new Handler<HBattleActor>(panel.CreateUiActorHp));
            MessageCenter.AddMessage(EMessage.Battle_Remove_Actor, new Handler<HBattleActor>(panel.DestroyUiActorHp));
            MessageCenter.AddMessage(EMessage.Battle_Show_Actor, new Handler<HBattleActor>(panel.ShowUiActorHp));
            MessageCenter.AddMessage(EMessage.Battle_Hide_Actor, new Handler<HBattleActor>(panel.HideUiActorHp));
        };
        panel.DestroyObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Change_Hp, new Handler<HBattleActor>(panel.UpdateHp));
            MessageCenter.RemoveMessage(EMessage.Battle_Add_Actor, new Handler<HBattleActor>(panel.CreateUiActorHp));
            MessageCenter.RemoveMessage(EMessage.Battle_Remove_Actor, new Handler<HBattleActor>(panel.DestroyUiActorHp));
            MessageCenter.RemoveMessage(EMessage.Battle_Show_Actor, new Handler<HBattleActor>(panel.ShowUiActorHp));
            MessageCenter.RemoveMessage(EMessage.Battle_Hide_Actor, new Handler<HBattleActor>(panel.HideUiActorHp));
        };
    }
}
