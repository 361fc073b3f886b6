/*
 * Holds a food's flavour and satiety values keyed by id, loaded from the Food table; FoodList
 * pairs those values with FoodType entries once and caches the result.
 */
using System.Collections.Generic;

public class FoodCfg : ICfg
{
    public int id;
    public int addvalue;

    public int sweet;
    public int crisp;
    public int delicious;
    public int pungent;
    public int satiety;

    private List<FoodValueInfo> foodList;
    public List<FoodValueInfo> FoodList
    {
        get
        {
            if (foodList == null)
            {
                foodList = new List<FoodValueInfo>();
                // Always holds five entries in this fixed order, zeros included. crisp is filed
                // under FoodType.acid, delicious under fresh and pungent under hot, and addvalue
                // is not included.
                foodList.Add(new FoodValueInfo(FoodType.Satiety, satiety));
                foodList.Add(new FoodValueInfo(FoodType.sweet, sweet));
                foodList.Add(new FoodValueInfo(FoodType.acid, crisp));
                foodList.Add(new FoodValueInfo(FoodType.fresh, delicious));
                foodList.Add(new FoodValueInfo(FoodType.hot, pungent));
            }
            return foodList;
        }
    }
    #region ICfg members

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }

    #endregion
}

public class FoodCfgHelper : BaseCfgHelper<FoodCfgHelper, FoodCfg>
{
    public FoodCfgHelper()
    {
        AnalysisConfig(ConfigRule.Food);
    }
}
