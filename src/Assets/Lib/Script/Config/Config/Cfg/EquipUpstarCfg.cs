/*
 * Equipment star-up entries with their gold and item costs and the attribute bonus and buff
 * gained. The helper loads the table on first access.
 */
using System.Collections.Generic;

//装备升星
public class EquipUpstarCfg : ICfg
{
    public int equipId;
    public int star;
    public int goldNum;
    public List<ItemData> NeedItems;
    public EEquipAttribute atrId;
    public double attrNum;
    public int buffId;

    public string GetKey()
    {
        // Keys combine equipment id and star; for example, equipId 101 at star 3 gives "101_3", so
        // GetCfg(int) never finds these entries.
        return equipId + "_" + star;
    }

    public void Init()
    {
    }
}

namespace Logic
{
    public class EquipUpstarCfgHelper : BaseCfgHelper<EquipUpstarCfgHelper, EquipUpstarCfg>
    {
        public EquipUpstarCfgHelper()
        {
            AnalysisConfig(ConfigRule.EquipUpstarCfg);
        }
    }
}
