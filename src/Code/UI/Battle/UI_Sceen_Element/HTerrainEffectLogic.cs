/*
 * Subscribes the terrain effect panel to the current-actor change and move-finish messages, and
 * unsubscribes the same pair. Both go to ActorChange; the actor-change message uses the overload
 * that ignores its actor argument.
 */
using UIFramework;
using battle;

public class HTerrainEffectLogic : UIBaseLogic<HTerrainEffectPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Battle_Current_Actor_Change, new Handler<HBattleActor>(panel.ActorChange));
            MessageCenter.AddMessage(EMessage.Battle_Move_Finish, new Handler(panel.ActorChange));
        };
        panel.DestroyObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Current_Actor_Change, new Handler<HBattleActor>(panel.ActorChange));
            MessageCenter.RemoveMessage(EMessage.Battle_Move_Finish, new Handler(panel.ActorChange));
        };
    }
}
