/*
 * Branch stage entries and their table helper, which loads on first access. isFinish checks
 * UICopyDataMgr's finished list on every read, and GetCfgByStep scans every entry for the given
 * step.
 */
using System.Collections.Generic;

//支线副本
public class CopyBranchCfg : CopyBaseCfg
{
    public bool isFinish
    {
        get { return PureSingleton<UICopyDataMgr>.instance.copyInfo.finishedList.Contains(id); }
    }
}

public class CopyBranchCfgHelper : BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>
{
    public CopyBranchCfgHelper()
    {
        AnalysisConfig(ConfigRule.CopyBranchCfg);
    }

    public CopyBaseCfg GetBaseCfg(int levelId)
    {
        return GetCfg(levelId);
    }

    public List<CopyBranchCfg> GetCfgByStep(int step)
    {
        return cfgList.FindAll(a => a.step == step);
    }
}
