/*
 * Wires the top-flag panel to battle messages. Adding a flag creates one, removing an actor
 * destroys its flag, and showing or hiding an actor toggles its flag. DestroyObserver removes the
 * same four pairs, so a change to one list should be mirrored in the other.
 */
using UIFramework;
using battle;

public class UIActorTopFlagLogic : UIBaseLogic<UIActorTopFlagPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Battle_Add_Top_Flag, new Handler<HBattleActor, EActorTopFlag>(panel.CreateActorTopFlag));
            MessageCenter.AddMessage(EMessage.Battle_Remove_Actor, new Handler<HBattleActor>(panel.DestroyActorTopFlag));
            MessageCenter.AddMessage(EMessage.Battle_Show_Actor, new Handler<HBattleActor>(panel.ShowActorTopFlag));
            MessageCenter.AddMessage(EMessage.Battle_Hide_Actor, new Handler<HBattleActor>(panel.HideActorTopFlag));
        };
        panel.DestroyObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Add_Top_Flag, new Handler<HBattleActor, EActorTopFlag>(panel.CreateActorTopFlag));
            MessageCenter.RemoveMessage(EMessage.Battle_Remove_Actor, new Handler<HBattleActor>(panel.DestroyActorTopFlag));
            MessageCenter.RemoveMessage(EMessage.Battle_Show_Actor, new Handler<HBattleActor>(panel.ShowActorTopFlag));
            MessageCenter.RemoveMessage(EMessage.Battle_Hide_Actor, new Handler<HBattleActor>(panel.HideActorTopFlag));
        };
    }
}
