/*
 * Calls AnalysisConfig with the UnionTempleCfg rule when the helper is constructed.
 */
using UnityEngine;




public class UnionTempleCfgHelper : BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>
{

    public UnionTempleCfgHelper()
    {
        AnalysisConfig(ConfigRule.UnionTempleCfg);
    } 
}
