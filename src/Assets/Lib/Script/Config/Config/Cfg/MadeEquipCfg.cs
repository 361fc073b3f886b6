/*
 * Holds the rows of the equipment forging and breakdown table, each with goldNum, NeedItems,
 * fenjieItems and fenjie_p. The helper parses the table in its constructor.
 */
using System.Collections.Generic;

//装备打造、分解
public class MadeEquipCfg : ICfg
{
    public int id;
    public int goldNum;
    public List<ItemData> NeedItems;
    public List<ItemData> fenjieItems;
    public int fenjie_p;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class MadeEquipCfgHelper : BaseCfgHelper<MadeEquipCfgHelper, MadeEquipCfg>
{
    public MadeEquipCfgHelper()
    {
        AnalysisConfig(ConfigRule.MadeEquipCfg);
    }
}
