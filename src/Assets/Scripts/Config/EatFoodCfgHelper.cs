/// <summary>
/// Describes one food effect row per talent id, food type and career, naming the attributes it
/// adds; the helper loads the EatFood table and searches its rows.
/// </summary>
public class EatFoodCfg : ICfg
{
    public int id;

    public int foodParamValue;

    public ECareerType career;

    public EEquipAttribute addAttrType;

    public int addAttrValue;

    public FoodType foodParamType;

    public EEquipAttribute attrType;

    public int attrValue;

    #region ICfg members

    public string GetKey()
    {
        // The enum is written by name, so id 3 with FoodType.sweet gives the key 3_sweet; career
        // is not part of the key.
        return (id + "_" + foodParamType);
    }

    public void Init()
    {

    }

    #endregion
}

public class EatFoodCfgHelper : BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>
{
    public EatFoodCfgHelper()
    {
        AnalysisConfig(ConfigRule.EatFood);
    }

    internal EatFoodCfg GetCfg(int talent, FoodType type, ECareerType cardCareer)
    {
        // Searches linearly on all three fields and returns the first match, or null when nothing
        // matches; it does not use the key.
        return cfgList.Find(a => a.id == talent && a.foodParamType == type && a.career == cardCareer);
    }
}
