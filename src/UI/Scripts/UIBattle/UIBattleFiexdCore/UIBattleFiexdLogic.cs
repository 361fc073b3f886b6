/*
 * Drives the fixed battle overlay. On show, a Main battle whose copy config has CanSkip set gets
 * the Skip panel opened through a message. InitPanel gives the panel two delegates: one subscribes
 * handlers to battle messages and the other removes the same set. Most messages go straight to the
 * action, head, chat, set or camera sub-panel. The rest pass through this class, which reads
 * shared state from HBattleDataMgr.instance (current group, our group, autoAI, role list) to run
 * the action animation forward or in reverse and to reorder the head icons.
 */
using UnityEngine;
using UIFramework;
using battle;

public class UIBattleFiexdLogic : UIBaseLogic<UIBattleFiexdPanel>
{
    /// <summary>
    /// The base Show runs first. Only Main battles read copyCfg, and the Skip panel is requested by
    /// posting Open_View rather than being opened here.
    /// </summary>
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.Main)
        {
            CopyMainCfg copyCfg = HBattleDataMgr.instance.mapInfo.copyCfg as CopyMainCfg;
            if (copyCfg.CanSkip)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Skip);
            }
        }
    }

    protected override void InitPanel()
    {
        // Every subscription here has a twin in DestroyObserver with the same message, type
        // argument and handler. Changing one without the other leaves a handler subscribed or
        // removes one that was never added.
        panel.AddObserver = delegate()
        {
            // Both a group change and an auto-AI toggle route to BattleCampChange, because either
            // one can change whether the player is driving the current turn.
            MessageCenter.AddMessage(EMessage.Battle_Group_Change, BattleCampChange);
            MessageCenter.AddMessage(EMessage.Battle_Auto_AI, BattleCampChange);
            MessageCenter.AddMessage(EMessage.Battle_Action_State_Change, panel.actionPanel.OnActionStateChange);
            MessageCenter.AddMessage<battle.HBattleActor>(EMessage.Battle_Current_Actor_Change, OnActivityActorChange);
            MessageCenter.AddMessage<battle.HBattleActorInfo>(EMessage.Battle_Mp_Change, panel.actionPanel.CheckBtnState);
            MessageCenter.AddMessage(EMessage.Battle_Can_Back_Move, panel.actionPanel.OnBackMove);
            MessageCenter.AddMessage<PushTauntSVo>(EMessage.Battle_Push_Taunt, panel.chatPanel.OnAddTaunt);
            MessageCenter.AddMessage(EMessage.Battle_Update_Show_Buff, panel.headPanel.UpdateBuff);
            // The parameterless SortShowActor only reorders the head icons; the actor-change
            // overload below also refreshes buffs.
            MessageCenter.AddMessage(EMessage.Battle_Reset_Attack_Order, SortShowActor);
            MessageCenter.AddMessage<int>(EMessage.Battle_Update_BossHp, panel.headPanel.UpdateBossHp);
            MessageCenter.AddMessage(EMessage.Battle_Round_Change, panel.headPanel.UpdateRound);
            MessageCenter.AddMessage<battle.HBattleActor>(EMessage.Battle_Change_Mp, panel.headPanel.UpdateMp);
            MessageCenter.AddMessage<battle.HBattleActor>(EMessage.Battle_Change_Rage, panel.headPanel.UpdateRage);
            // Battle_Current_Actor_Change has a second handler. Besides OnActivityActorChange,
            // each actor change reorders the head icons and refreshes the buff view through the
            // one-argument overload.
            MessageCenter.AddMessage<battle.HBattleActor>(EMessage.Battle_Current_Actor_Change, SortShowActor);
            MessageCenter.AddMessage<long>(EMessage.Battle_JJC_time, panel.setPanel.UpdateTime);
            MessageCenter.AddMessage<GameObject>(EMessage.UICamera_Click, OnUiCameraClick);
            MessageCenter.AddMessage<bool>(EMessage.Battle_UI_Action_ShowOrHide,OnActionShowOrHide);
            MessageCenter.AddMessage<bool>(EMessage.Battle_UI_Camera_ShowOrHide,OnCameraShowOrHide);
            MessageCenter.AddMessage<bool>(EMessage.Battle_UI_Set_ShowOrHide, OnSetShowOrHide);
            MessageCenter.AddMessage<bool>(EMessage.Battle_UI_Head_ShowOrHide, OnHeadShowOrHide);
            MessageCenter.AddMessage<bool>(EMessage.Battle_UI_Chat_ShowOrHide, OnChatShowOrHide);
        };
        // This mirrors AddObserver line for line, so each handler is removed with exactly the
        // message and type it was added with.
        panel.DestroyObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Battle_Group_Change, BattleCampChange);
            MessageCenter.RemoveMessage(EMessage.Battle_Auto_AI, BattleCampChange);
            MessageCenter.RemoveMessage(EMessage.Battle_Action_State_Change, panel.actionPanel.OnActionStateChange);
            MessageCenter.RemoveMessage<battle.HBattleActor>(EMessage.Battle_Current_Actor_Change, OnActivityActorChange);
            MessageCenter.RemoveMessage<battle.HBattleActorInfo>(EMessage.Battle_Mp_Change, panel.actionPanel.CheckBtnState);
            MessageCenter.RemoveMessage(EMessage.Battle_Can_Back_Move, panel.actionPanel.OnBackMove);
            MessageCenter.RemoveMessage<PushTauntSVo>(EMessage.Battle_Push_Taunt, panel.chatPanel.OnAddTaunt);
            MessageCenter.RemoveMessage(EMessage.Battle_Update_Show_Buff, panel.headPanel.UpdateBuff);
            MessageCenter.RemoveMessage(EMessage.Battle_Reset_Attack_Order, SortShowActor);
            MessageCenter.RemoveMessage<int>(EMessage.Battle_Update_BossHp, panel.headPanel.UpdateBossHp);
            MessageCenter.RemoveMessage(EMessage.Battle_Round_Change, panel.headPanel.UpdateRound);
            MessageCenter.RemoveMessage<battle.HBattleActor>(EMessage.Battle_Change_Mp, panel.headPanel.UpdateMp);
            MessageCenter.RemoveMessage<battle.HBattleActor>(EMessage.Battle_Change_Rage, panel.headPanel.UpdateRage);
            MessageCenter.RemoveMessage<battle.HBattleActor>(EMessage.Battle_Current_Actor_Change, SortShowActor);
            MessageCenter.RemoveMessage<long>(EMessage.Battle_JJC_time, panel.setPanel.UpdateTime);
            MessageCenter.RemoveMessage<GameObject>(EMessage.UICamera_Click, OnUiCameraClick);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_UI_Action_ShowOrHide, OnActionShowOrHide);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_UI_Camera_ShowOrHide, OnCameraShowOrHide);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_UI_Set_ShowOrHide, OnSetShowOrHide);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_UI_Head_ShowOrHide, OnHeadShowOrHide);
            MessageCenter.RemoveMessage<bool>(EMessage.Battle_UI_Chat_ShowOrHide, OnChatShowOrHide);
        };
    }

    /// <summary>
    /// Any UI camera click on something other than the chat button hides the chat plane one frame
    /// later through DoFrameOnce(1, ...). The chat button is excluded so that its own toggle
    /// handler in the set panel decides the plane's state.
    /// </summary>
    void OnUiCameraClick(GameObject go)
    {
        if (go != panel.setPanel.chatBtn.gameObject)
        {
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, delegate
            {
                try
                {
                    panel.setPanel.chatPlane.gameObject.SetActive(false);
                }
                catch (System.Exception)
                {

                }
            });
        }
    }

    /// <summary>
    /// The actor argument is not used. The order is rebuilt from the full role list, and then the
    /// buff view is refreshed.
    /// </summary>
    void SortShowActor(HBattleActor actor)
    {
        SortShowActor();
        panel.headPanel.UpdateBuff();
    }

    /// <summary>
    /// The head panel shows actors in roleList order, so this order is the displayed turn order.
    /// </summary>
    void SortShowActor()
    {
        panel.headPanel.ResetActorOrder(HBattleDataMgr.instance.mapInfo.roleList);
    }

    /// <summary>
    /// The default clip's AnimationState controls the action bar. On our manual turn, forward play
    /// starts only when the state's time is exactly 0. Otherwise, the clip is replayed with speed
    /// -1 only if the last play was forward, and then PlayMergeAnimation runs. For example, our
    /// turn sets speed 1; an enemy turn sees 1 and reverses to -1; a further enemy event sees -1
    /// and does not restart the reverse.
    /// </summary>
    void BattleCampChange()
    {
        AnimationState animationState = panel.actionPanel.actionAnimation[panel.actionPanel.actionAnimation.clip.name];
        if (HBattleDataMgr.instance.curGroupId == HBattleDataMgr.instance.mapInfo.GetOurGroupId() && !HBattleDataMgr.instance.autoAI)
        {
            if (animationState.time == 0)
            {
                panel.actionPanel.actionAnimation.Play();
                animationState.speed = 1;
            }
        }
        else
        {
            if (animationState.speed == 1)
            {
                panel.actionPanel.actionAnimation.Play();
                animationState.speed = -1;
            }
            panel.actionPanel.PlayMergeAnimation();
        }
    }

    /// <summary>
    /// This does nothing on enemy turns or under auto AI. Unlike BattleCampChange, it always
    /// restarts the clip forward, then lets the action panel update for the new actor.
    /// </summary>
    void OnActivityActorChange(HBattleActor curActor)
    {
        if (HBattleDataMgr.instance.curGroupId == HBattleDataMgr.instance.mapInfo.GetOurGroupId() && !HBattleDataMgr.instance.autoAI)
        {
            Animation animation = panel.actionPanel.actionAnimation;
            animation.Play(animation.clip.name);
            // Time and speed are forced after Play, so even a state left mid-reverse at speed -1
            // restarts from the beginning, running forward.
            animation[animation.clip.name].time = 0;
            animation[animation.clip.name].speed = 1;
            panel.actionPanel.OnActivityActorChange(curActor);
        }
    }

    /// <summary>
    /// This and the four handlers below map a bool message to one sub-panel: true calls OnShowPanel
    /// and false calls OnHidePanel.
    /// </summary>
    private void OnActionShowOrHide(bool value)
    {
        if (value) panel.actionPanel.OnShowPanel();
        else panel.actionPanel.OnHidePanel();
    }

    private void OnCameraShowOrHide(bool value)
    {
        if (value) panel.cameraPanel.OnShowPanel();
        else panel.cameraPanel.OnHidePanel();
    }

    private void OnHeadShowOrHide(bool value)
    {
        if (value) panel.headPanel.OnShowPanel();
        else panel.headPanel.OnHidePanel();
    }

    private void OnSetShowOrHide(bool value)
    {
        if (value) panel.setPanel.OnShowPanel();
        else panel.setPanel.OnHidePanel();
    }

    private void OnChatShowOrHide(bool value)
    {
        if (value) panel.chatPanel.OnShowPanel();
        else panel.chatPanel.OnHidePanel();
    }
}
