/*
 * Connects the target flag panel to three battle messages: show attack flags at a list of
 * positions for a skill, show explosion flags the same way, and clear all flags. DestroyObserver
 * removes the same three subscriptions.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using battle;

public class UIBattleTargetFlagLogic : UIBaseLogic<UIBattleTargetFlagPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Battle_ShowAttackFlag_Vector2, new Handler<List<Vector2>, SkillCfg>(panel.ShowAttackTargetFlag));
            MessageCenter.AddMessage(EMessage.Battle_ShowExplodeFlag_Vector2, new Handler<List<Vector2>, SkillCfg>(panel.ShowExplodeTargetFlag));
            // Clearing takes no arguments, so it uses the plain handler type.
            MessageCenter.AddMessage(EMessage.Battle_Clear_TargetFlag, new Handler(panel.ClearTargetFlag));
        };
        panel.DestroyObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Battle_ShowAttackFlag_Vector2, new Handler<List<Vector2>, SkillCfg>(panel.ShowAttackTargetFlag));
            MessageCenter.RemoveMessage(EMessage.Battle_ShowExplodeFlag_Vector2, new Handler<List<Vector2>, SkillCfg>(panel.ShowExplodeTargetFlag));
            MessageCenter.RemoveMessage(EMessage.Battle_Clear_TargetFlag, new Handler(panel.ClearTargetFlag));
        };
    }
}
