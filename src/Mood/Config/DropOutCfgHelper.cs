/*
 * Loads drop rows. GetByGroup scans every row and returns a new list of that group's rows, which
 * is empty when none match.
 */
using System.Collections.Generic;



public class DropOutCfgHelper : BaseCfgHelper<DropOutCfgHelper, DropOutCfg>
{

    public DropOutCfgHelper()
    {
        AnalysisConfig(ConfigRule.DropOutCfg);
    }

    public List<DropOutCfg> GetByGroup(int group)
    {
       return  GetAllCfg().FindAll(a=>a.group==group);
    }
}
