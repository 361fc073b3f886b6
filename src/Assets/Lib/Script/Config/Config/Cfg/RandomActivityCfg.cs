//随机活动
public class RandomActivityCfg : ICfg
{
    public int id;
    public string des1;
    public string des2;

    /// <summary>
    /// The key is the id as decimal text.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class RandomActivityCfgHelper : BaseCfgHelper<RandomActivityCfgHelper, RandomActivityCfg>
{
    /// <summary>
    /// The constructor parses the random activity table, so the rows are ready once the helper
    /// exists.
    /// </summary>
    public RandomActivityCfgHelper()
    {
        AnalysisConfig(ConfigRule.RandomActivityCfg);
    }
}
