/*
 * Connects the main mining panel's buttons to requests and other popups, and turns data-manager
 * messages into panel updates. AddObserver and RemoveObserver subscribe and unsubscribe the same
 * handlers in pairs; any new subscription needs a matching removal. The panel's OnDiggingIndex (-1
 * when idle) records whether a dig is in progress: it blocks resets, it changes how a dig
 * confirmation is animated, and it is cleared again on cancel or reward.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIMiningLogic : UIBaseLogic<UIMiningPanel>
{

    protected override void InitPanel ()
    {
        panel.OnAdd = delegate ( GameObject g )
        {
            // Shows a confirm dialog built from the cost and amount in WorldRule; only confirming
            // sends the BuyPower request.
            UIDialog.ShowTwoBtn ( Language.text ( "ui_mining_buyPowerTips" , WorldRule.mining_buyPower_cost_diamond , WorldRule.mining_buyPower_get_num ) , UIMiningRequest.BuyPower , null );
        };

        panel.OnBoom = delegate ( GameObject g )
        {
            // Toggles whether the next dig confirmation plays the bomb effect, which
            // OnMiningSuccess reads.
            panel.BoomSelect = !panel.BoomSelect;
        };

        panel.OnBoss = delegate ( GameObject g )
        {
            // With no boss left, the button does nothing; otherwise the view scrolls to the first
            // boss in the list.
            if ( PureSingleton<UIMiningDataMgr>.instance.bossList.Count == 0 )
            {
                return;
            }
            panel.LockToItem ( PureSingleton<UIMiningDataMgr>.instance.bossList[ 0 ].index );
        };

        panel.OnProject = delegate ( GameObject g )
        {
            MessageCenter.PostMessage ( EMessage.Open_View , UIFramework.EPanelID.Mining_Project );
        };

        panel.OnReset = delegate ( GameObject g )
        {
            // A reset is refused while a dig is running; the player first sees a message.
            if ( panel.OnDiggingIndex != - 1 )
            {
                UIDialog.Show ( "ui_mining_onMining" );
                return;
            }
            MessageCenter.PostMessage ( EMessage.Open_View , UIFramework.EPanelID.Mining_UseItem );
        };

        panel.AddObserver = delegate ()
        {
            MessageCenter.AddMessage<int , long> ( EMessage.Mining , OnMiningSuccess );
            MessageCenter.AddMessage ( EMessage.Mining_Cancel , OnMiningCancel );
            MessageCenter.AddMessage<int , List<MiningElementVo>> ( EMessage.Mining_GetReward , OnGetMiningReward );
            MessageCenter.AddMessage<int , List<MiningElementVo>> ( EMessage.Mining_AttackBoss , OnAttackBossSuccess );
            MessageCenter.AddMessage ( EMessage.Power_Refresh , panel.UpdatePower );
            MessageCenter.AddMessage ( EMessage.Mining_Reset , panel.RefreshMining );
            MessageCenter.AddMessage ( EMessage.Bag_List_Refresh , panel.UpdateAllNum );
            MessageCenter.AddMessage<GameObject> ( EMessage.Mining_OnDrag , MiningOnDrag );
            MessageCenter.AddMessage<bool> ( EMessage.RedPoint_Mining, SetProjectMark );
        };

        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage<int , long> ( EMessage.Mining , OnMiningSuccess );
            MessageCenter.RemoveMessage ( EMessage.Mining_Cancel , OnMiningCancel );
            MessageCenter.RemoveMessage<int , List<MiningElementVo>> ( EMessage.Mining_GetReward , OnGetMiningReward );
            MessageCenter.RemoveMessage<int , List<MiningElementVo>> ( EMessage.Mining_AttackBoss , OnAttackBossSuccess );
            MessageCenter.RemoveMessage ( EMessage.Power_Refresh , panel.UpdatePower );
            MessageCenter.RemoveMessage ( EMessage.Mining_Reset , panel.RefreshMining );
            MessageCenter.RemoveMessage ( EMessage.Bag_List_Refresh , panel.UpdateAllNum );
            MessageCenter.RemoveMessage<GameObject> ( EMessage.Mining_OnDrag , MiningOnDrag );
            MessageCenter.RemoveMessage<bool> ( EMessage.RedPoint_Mining, SetProjectMark );
        };
    }

    void SetProjectMark ( bool value )
    {
        panel.SetProjectMark ( value );
    }

    /// <summary>
    /// Passes the dragged object to the view so it can update the other cells.
    /// </summary>
    private void MiningOnDrag ( GameObject index )
    {
        panel.diggingsView.SetOtherActive ( index );
    }

    private void OnAttackBossSuccess ( int miningIndex , List<MiningElementVo> addItems )
    {
        panel.SetItemIsGet ( miningIndex );
        panel.UpdateAllNum ();
        // The collected state and counters update even when the boss drop produced no new cells.
        if ( addItems == null || addItems.Count == 0 )
        {
            return;
        }
        panel.diggingsView.UpdateData ( addItems );
    }

    private void OnGetMiningReward ( int index , List<MiningElementVo> addItems )
    {
        panel.SetItemIsGet ( index );

        // OnDiggingIndex returns to idle on both paths, so a new dig or a reset can start.
        if ( addItems == null || addItems.Count == 0 )
        {
            panel.OnDiggingIndex = - 1;
            return;
        }

        panel.diggingsView.UpdateData ( addItems );
        panel.LockToItem ( index );
        panel.OnDiggingIndex = - 1;
    }

    private void OnMiningCancel ()
    {
        panel.OnDiggingIndex = - 1;
        // Cancelling also removes the panel's timer callback, so the dig countdown stops firing.
        TimerBaseManager<TimerManager>.instance.RemoveHandler ( panel.TSetDigging );
    }

    private void OnMiningSuccess ( int index , long finished )
    {
        UIMiningFieldItem item = panel.diggingsView.GetItem ( index );
        bool canBoom = false;
        // Idle case: for a cell with a nonzero status, the finish time comes from the drop config,
        // waitTime × 1000 added to the server time (for example waitTime 3 adds 3000). The effect
        // follows the bomb toggle.
        if ( item != null && panel.OnDiggingIndex == - 1 )
        {
            if ( item.data.status != 0 )
            {
                MiningDropCfg cfg = BaseCfgHelper<MiningDropCfgHelper , MiningDropCfg>.instance.GetCfg ( item.data.status );
                item.data.finishTime = TimerManager.serviceTime + cfg.waitTime * 1000;
            }
            canBoom = panel.BoomSelect;
        }
        else if ( item != null && item.data.status != 0 )
        {
            // With a dig already running, the finish time is set only 500 ahead and the effect is
            // always played.
            item.data.finishTime = TimerManager.serviceTime + 500;
            canBoom = true;
        }
        // The view is updated after the finish time is set, so SetDigging sees the adjusted value.
        panel.SetDigging ( index );
        panel.UpdateAllNum ();
        panel.CreateFX ( canBoom );
    }
}
