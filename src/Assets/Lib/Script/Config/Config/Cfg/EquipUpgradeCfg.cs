/*
 * Equipment upgrade entries keyed by id, with gold and item costs and a diamond price for raising
 * the success chance. The helper loads the table on first access.
 */
using System.Collections.Generic;

//装备强化
public class EquipUpgradeCfg : ICfg
{
    public int id;
    public int goldNum;
    public List<ItemData> NeedItems;
    public double beginsuccessratio;
    public double needDiamond;

    public double GetNeedDiamondNum(int percentage)
    {
        // Example: beginsuccessratio 0.6 and needDiamond 2 give (80 - 60) * 2 = 40 for 80 percent;
        // a percentage below the starting ratio gives a negative result.
        return (percentage - beginsuccessratio * 100) * needDiamond;
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

namespace Logic
{
    public class EquipUpgradeCfgHelper : BaseCfgHelper<EquipUpgradeCfgHelper, EquipUpgradeCfg>
    {
        public EquipUpgradeCfgHelper()
        {
            AnalysisConfig(ConfigRule.EquipUpgradeCfg);
        }
    }
}
