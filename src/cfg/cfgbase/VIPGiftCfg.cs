//VIP礼包
public class VIPGiftCfg : ICfg
{
    // ID
    public int id;
    // 初始为购买显示钻石
    public int initDiamond;
    // 显示原价的钻石
    public int needDiamond;
    // 模板表道具奖励ID
    public int rewardId;

    /// <summary>
    /// Fetched from RewardCfgHelper by rewardId on each access; the row keeps only the id and never
    /// caches the resulting RewardCfg.
    /// </summary>
    public RewardCfg  reward{
      get
        {
            return  RewardCfgHelper.instance.GetCfg(rewardId);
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
