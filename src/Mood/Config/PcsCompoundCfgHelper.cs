/*
 * Filters compound rows by their target card's career. All keeps every row whose target card
 * exists. Any other value is cast to ECareerType and must match the card's career.
 */
using System.Collections.Generic;
using System.Linq;



public class PcsCompoundCfgHelper : BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>
{


    public List<PcsCompoundCfg> GetCfgByCareer(EUICareerType career)
    {
        if (career == EUICareerType.All)
        {
            return cfgList.FindAll(a => a.TargetCardCfg != null);
        }
        return cfgList.FindAll(a => a.TargetCardCfg != null && a.TargetCardCfg.career == (ECareerType)career);
    }
}
