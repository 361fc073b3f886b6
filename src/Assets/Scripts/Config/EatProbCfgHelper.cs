/// <summary>
/// Holds a satiety range together with a probability and an effect value per id; the helper loads
/// the EatProb table when it is constructed.
/// </summary>
public class EatProbCfg : ICfg
{
    public int id;
    public int minSatiety;
    public int maxSatiety;

    public int prob;
    public double effect;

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

public class EatProbCfgHelper : BaseCfgHelper<EatProbCfgHelper, EatProbCfg>
{
    public EatProbCfgHelper()
    {
        AnalysisConfig(ConfigRule.EatProb);
    }
}
