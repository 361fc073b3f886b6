//VIP表 （vip.csv-VIPCfg）
public class VIPCfg : ICfg
{
  public int id;
  public int battle_speed;
  public int item_doubleService;
  public int item_rewardTimes;
  public int item_sweepCumulative;
  public int item_sweep_24;
  public int mopping_up_star;
  public int vipLv;

    /// <summary>
    /// Unlike the other tables, rows are keyed by vipLv rather than id, so VIPCfgHelper.GetCfg
    /// takes a VIP level.
    /// </summary>
    public string GetKey()
    {
      return vipLv.ToString();
    }
    public void Init()
    {

    }
}
