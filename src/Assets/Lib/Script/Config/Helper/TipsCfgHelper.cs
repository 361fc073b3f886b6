/*
 * Returns one tip chosen at random from all rows; an empty table makes the indexing throw.
 */
using UnityEngine;
using System;

public class TipsCfgHelper : BaseCfgHelper<TipsCfgHelper, TipsCfg>
{
    public TipsCfgHelper()
    {
        AnalysisConfig(ConfigRule.Tips);
    }


    public string GetRandom()
    {
        return cfgList[UnityEngine.Random.Range(0, cfgList.Count)].Tips;
    }
}
