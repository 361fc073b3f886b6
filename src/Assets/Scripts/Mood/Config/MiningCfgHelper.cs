public class MiningCfgHelper : BaseCfgHelper<MiningCfgHelper, MiningCfg>
{
    public MiningCfgHelper() 
    {
        AnalysisConfig(ConfigRule.Mining);
    }

    public string GetLineLandTexture(int line)
    {
        int deep = GetLineDeep(line);
        if (deep != 0)
        {
            DeepCfg deepCfg = DeepCfgHelper.instance.GetCfg(deep);
            return deepCfg.landIcon;
        }
        return string.Empty;
    }

    public int GetLineDeep(int line)
    {
        line += 2;

        //先判断最后一层
        MiningCfg last = ListUtil.GetLast(cfgList);
        if (line >= last.miningNum)
        {
            return last.deep;
        }
        //再判断这中间的
        for(int i = 0; i < cfgList.Count; i ++)
        {
            if (line <= cfgList[i].miningNum)
            {
                return cfgList[i].deep;
            }
        }
        return 0;
    }

    public int GetDeedLine(int deep)
    {
        if(deep == 1)
        {
            return 0;
        }
        // Starts one past the last row of the previous depth, e.g. 11 after miningNum 10. Throws
        // if that depth has no row.
        return cfgList.FindLast(a => a.deep == deep - 1).miningNum + 1;
    }
}
