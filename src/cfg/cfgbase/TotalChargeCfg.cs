//累天数充
public class TotalChargeCfg : ICfg
{
    public int id;
    public int rewardId;
    public int target;


    /// <summary>
    /// Looked up by rewardId through RewardCfgHelper on every read rather than stored on the row.
    /// </summary>
    public RewardCfg Reward {
        get {
            return RewardCfgHelper.instance.GetCfg(rewardId);
        }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
