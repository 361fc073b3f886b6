//全服基金
public class ServerFundCfg : ICfg
{

    public int id;
    //目标数量
    public int targetNum;
    //奖励表ID
    public int rewardId;


    /// <summary>
    /// Resolved through RewardCfgHelper each time it is read; only rewardId is stored on the row.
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
