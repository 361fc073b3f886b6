//每日充值
public class DayChargeCfg : ICfg
{
    public int id;
    //奖励表ID
    public int rewardId;
    //每日充值累积金额
    public int target;


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }

    /// <summary>
    /// Fetched from RewardCfgHelper by rewardId on each read; the row stores only the id, not the
    /// reward.
    /// </summary>
    public RewardCfg reward {
      get {
        return RewardCfgHelper.instance.GetCfg(rewardId);
      }
    }
}
