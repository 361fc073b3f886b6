/*
 * Holds the client's copy of the mining grid and broadcasts changes to the UI through
 * MessageCenter. The network reception handler calls in with each server result: a full snapshot
 * through SetMiningData, or a single change such as digging, cancelling, collecting, a boss kill
 * or a sweep update. Each change is applied to the lists here first and then announced, so views
 * that react to the message see the updated lists. The grid is stored row-major, LineLength cells
 * per row and MaxLine rows, which is how the neighbour and depth queries turn indices into rows
 * and columns.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIMiningDataMgr : PureSingleton<UIMiningDataMgr> , IDispose
{
    /// <summary>
    /// Stays null until the first snapshot arrives and again after Dispose; SetMiningData reads
    /// that null as "first load".
    /// </summary>
    public List<MiningElementVo> miningElementList;

    /// <summary>
    /// Elements already collected. Neighbour checks and GetMaxDeep read this list to decide which
    /// cells the player can reach.
    /// </summary>
    public List<MiningElementVo> getMining = new List<MiningElementVo> ();

    public List<UIMiningNetVo.SweepVo> sweeps = new List<UIMiningNetVo.SweepVo> ();

    /// <summary>
    /// Uncollected elements whose status is 999. The main panel's boss button jumps to the first
    /// entry.
    /// </summary>
    public List<MiningElementVo> bossList = new List<MiningElementVo> ();

    /// <summary>
    /// Sweep slots the player has opened. UIMiningRequest.BuySweep picks which slot to buy next
    /// from this list's count.
    /// </summary>
    public List<int> hasOpenedSweeps = new List<int> ();

    public int nextBossLv { get; private set; }
    /// <summary>
    /// Cells per grid row. It is not set in this class, and it must be positive before GetNearList,
    /// isNearByGet or GetMaxDeep run, because they divide by it.
    /// </summary>
    public int LineLength;

    public int MaxLine;

    /// <summary>
    /// Index of the cell last dug or cancelled; Dispose resets it to -1.
    /// </summary>
    public int lastIndex;

    /// <summary>
    /// Registering with DisposeDataMgr lets a global teardown call Dispose on this instance.
    /// </summary>
    public UIMiningDataMgr ()
    {
        PureSingleton<DisposeDataMgr>.instance.Add ( this );
    }

    public void SetMiningData ( UIMiningNetVo.MiningInfoSVo vo , bool isWantOpen = true )
    {
        // On the very first snapshot, when no list exists yet, the mining view is not opened; only
        // a reset message is posted.
        if ( isWantOpen && miningElementList == null )
        {
            isWantOpen = false;
        }

        nextBossLv = vo.nextBossLv;
        miningElementList = vo.miningElementList;
        nextBossLv = vo.nextBossLv;
        lastIndex = vo.lastIndex;
        sweeps = vo.sweeps;
        // Both derived lists are rebuilt from scratch from the new snapshot rather than merged
        // with the old ones.
        bossList = miningElementList.FindAll ( a => a.status == 999 && !a.isGet );
        getMining = miningElementList.FindAll ( a => a.isGet );
        // Sorted by ascending index. Elements added later are appended at the end.
        getMining.Sort ( ( a , b ) => a.index - b.index );
        hasOpenedSweeps = vo.hasOpenedSweeps;
        // A reset reply passes false, so the already-open view refreshes in place through
        // Mining_Reset.
        if ( isWantOpen )
        {
            MessageCenter.PostMessage ( EMessage.Open_View , UIFramework.EPanelID.Mining );
        }
        else
        {
            MessageCenter.PostMessage ( EMessage.Mining_Reset );
        }
        MessageCenter.PostMessage(EMessage.RedPoint_Mining_Check);
    }

    public MiningElementVo GetInfo ( int index )
    {
        return miningElementList.Find ( a => a.index == index );
    }

    public void AddMiningElement ( List<MiningElementVo> addItem )
    {
        miningElementList.AddRange ( addItem );
        bossList.AddRange ( addItem.FindAll ( a => a.status == 999 && !a.isGet ) );
    }

    /// <summary>
    /// A cell can be reached if it lies in the first row (index &lt; LineLength) or if any
    /// orthogonal neighbour has already been collected.
    /// </summary>
    public bool isNearByGet ( int index )
    {
        if ( index < LineLength )
        {
            return true;
        }

        List<int> list = GetNearList ( index );
        for ( int i = 0 ; i < getMining.Count ; i++ )
        {
            if ( list.Contains ( getMining[ i ].index ) )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the up, left, right and down neighbours that lie inside the grid. With LineLength 5
    /// and MaxLine 10, index 7 (row 1, column 2) gives 2, 6, 8 and 12, while index 0 gives only 1
    /// and 5.
    /// </summary>
    public List<int> GetNearList ( int index )
    {
        List<int> list = new List<int> ();

        if ( index >= LineLength )
        {
            list.Add ( index - LineLength );
        }

        if ( index % LineLength > 0 )
        {
            list.Add ( index - 1 );
        }

        if ( index % LineLength < LineLength - 1 )
        {
            list.Add ( index + 1 );
        }

        if ( index / LineLength < MaxLine - 1 )
        {
            list.Add ( index + LineLength );
        }

        return list;
    }

    public void AddSweeps ( UIMiningNetVo.SweepVo vo )
    {
        if ( vo == null )
        {
            OutLog.Log ( "-----AddSweeps  where vo is null-----" );
            return;
        }

        // Upsert by sweep index: an existing entry is replaced in place, and a new index is
        // appended.
        int pos = sweeps.FindIndex ( a => a.index == vo.index );
        if ( pos == - 1 )
        {
            sweeps.Add ( vo );
        }
        else
        {
            sweeps[ pos ] = vo;
        }

        MessageCenter.PostMessage ( EMessage.Mining_Sweep );
    }

    public void RemoveSweeps ( UIMiningNetVo.SweepVo vo )
    {
        if ( vo == null )
        {
            OutLog.Log ( "-----RemoveSweeps  where vo is null-----" );
            return;
        }

        sweeps.Remove ( vo );

        MessageCenter.PostMessage ( EMessage.Mining_Sweep_Remove );
    }

    /// <summary>
    /// Returns 1 when nothing has been collected. Otherwise the largest collected index is turned
    /// into its row and passed to the config. With LineLength 5 and a maximum index of 12, row 2 is
    /// looked up.
    /// </summary>
    public int GetMaxDeep ()
    {
        if ( getMining.Count == 0 )
        {
            return 1;
        }

        int maxIndex = 0;
        getMining.ForEach ( a => maxIndex = Mathf.Max ( a.index , maxIndex ) );
        return BaseCfgHelper<MiningCfgHelper , MiningCfg>.instance.GetLineDeep ( maxIndex / LineLength );
    }

    public void SetBossLevel ( int bossLevel )
    {
        this.nextBossLv = bossLevel;
    }

    /// <summary>
    /// Moves the killed boss from bossList to getMining before the new elements are added, so
    /// bosses among the new elements end up in bossList. The message then carries the killed index
    /// and the new elements to the view.
    /// </summary>
    internal void OnKillBoss ( UIMiningNetVo.PushKilledBossSVo pushBossVo )
    {
        SetBossLevel ( pushBossVo.nextBossLv );
        MiningElementVo minVo = GetInfo ( pushBossVo.miningIndex );
        minVo.isGet = true;
        bossList.Remove ( minVo );
        getMining.Add ( minVo );
        AddMiningElement ( pushBossVo.addMiningElements );
        MessageCenter.PostMessage ( EMessage.Mining_AttackBoss , pushBossVo.miningIndex , pushBossVo.addMiningElements );
    }

    internal void CancelMining ( int index )
    {
        GetInfo(index).finishTime = 0;
        lastIndex = index;
        MessageCenter.PostMessage ( EMessage.Mining_Cancel );
    }

    internal void GetMiningReward ( int index , List<MiningElementVo> addMiningElements )
    {
        MiningElementVo vo = GetInfo ( index );
        vo.isGet = true;
        getMining.Add ( vo );

        PureSingleton<UIMiningDataMgr>.instance.AddMiningElement ( addMiningElements );
        MessageCenter.PostMessage ( EMessage.Mining_GetReward , index , addMiningElements );
    }

    internal void SetMining ( int index , long finished )
    {
        GetInfo(index).finishTime = finished;
        lastIndex = index;
        MessageCenter.PostMessage ( EMessage.Mining , index , finished );
    }

    /// <summary>
    /// Clears the session state. Setting miningElementList to null makes the next snapshot count as
    /// a first load again.
    /// </summary>
    public void Dispose ()
    {
        miningElementList = null;
        getMining.Clear ();
        sweeps.Clear ();
        bossList.Clear ();
        hasOpenedSweeps.Clear ();
        nextBossLv = 0;
        lastIndex = - 1;
    }

    /// <summary>
    /// Records the newly opened slot and posts Mining_Sweep so the project panel refreshes.
    /// </summary>
    internal void BuySweep ( int index )
    {
        hasOpenedSweeps.Add ( index );
        MessageCenter.PostMessage ( EMessage.Mining_Sweep );
    }
}
