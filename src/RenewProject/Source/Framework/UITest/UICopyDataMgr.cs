
/// <summary>
/// 副本数据
/// </summary>
public class UICopyDataMgr : PureSingleton<UICopyDataMgr>,IDispose
{
    //当前选中支线的阶数
    public int CurrentBranchType = 0;
    
    /// <summary>
    /// The instance registers itself with DisposeDataMgr, so Dispose can later reset the selected
    /// branch type to 0.
    /// </summary>
    public UICopyDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public CopyBranchTypeCfg BranchType
    {
        // The branch-type config is looked up again on every read. The result depends on what
        // GetCfg returns for the current value, including 0.
        get {  return BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetCfg(CurrentBranchType); }
    }

    /// <summary>
    /// 副本信息
    /// </summary>
    public UICopyNetVo.FubenInfoSVo copyInfo { get; private set; }

    public void SetCopyInfo(UICopyNetVo.FubenInfoSVo sVo)
    {
        copyInfo = sVo;
        //初始化主线篇章关卡
        if (CurrentBranchType == 0 && copyInfo.copyCfg.step >= BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetFirst().evolve)
        {
            CurrentBranchType = copyInfo.copyCfg.step;
        }
        // The update is posted after both copyInfo and the branch type are set, so listeners see
        // consistent data.
        MessageCenter.PostMessage(EMessage.Copy_Update_Data);
    }

    //下一个开启的主线副本Id
    public int nextPassMainId
    {
        // Before any stage info arrives, this falls back to 1.
        get { return copyInfo == null ? 1 : copyInfo.nextPassMainId; }
    }

    //刷新支线
    public void RefreshBranch()
    {
        MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
    }


    /// <summary>
    /// 查找战斗副本最大进入人数
    /// </summary>
    /// <param name="levelId">关卡id</param>
    /// <param name="battleType">副本类型</param>
    public int GetMapIntoBattleNum(int levelId, battle.EBattleType battleType)
    {
        CopyBaseCfg copyBaseCfg;
        // Any battle type other than Main is looked up in the branch stage table.
        if (battleType == battle.EBattleType.Main)
        {
            copyBaseCfg = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetBaseCfg(levelId);
        }
        else
        {
            copyBaseCfg = BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetBaseCfg(levelId);
        }
        if (copyBaseCfg != null)
        {
            var mapCfg = BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(copyBaseCfg.mapId);
            if (mapCfg != null)
            {
                return mapCfg.maxTroops;
            }
        }

        // If either the stage config or the map config is missing, the result is 0.
        return 0;
    }

    public void Dispose()
    {
        CurrentBranchType = 0;
    }

    internal void SetStarRewrdIsGet(int index)
    {
        // An index other than 1 or 2 changes nothing, but the refresh message is still posted.
        // This method needs copyInfo to be set.
        if (index == 1)
        {
            copyInfo.isGetReward1 = true;
        }else if (index == 2)
        {
            copyInfo.isGetReward2 = true;
        }
        MessageCenter.PostMessage(EMessage.Copy_StarReward_Refresh);
    }

    internal bool CheckStarRewardIsGet(int index)
    {
        // Any index other than 1 reads isGetReward2.
        if (index == 1)
        {
            return copyInfo.isGetReward1;
        }
        else
        {
            return copyInfo.isGetReward2;
        }
    }
}
