//VIP表help
public class VIPCfgHelper : BaseCfgHelper<VIPCfgHelper, VIPCfg>
{

    public VIPCfgHelper()
    {
        AnalysisConfig(ConfigRule.VIP);
    }

    /// <summary>
    /// 获取指定Vip有没有扫荡权限
    /// </summary>
    /// <param name="star"> 要判断的关卡星数</param>
    /// <returns>有没有扫荡权限</returns>
    public bool GetMoppingUpJurisdiction(int star)
  {
    // Rows are keyed by vipLv, so the player's VIP level is the key; the GetCfg override covers
    // levels with no row.
    int vipLevel = PlayerData.playerVo.vipLevel;
    VIPCfg vipDataCfg = GetCfg(vipLevel);
    return vipDataCfg.mopping_up_star >= star;
  }

  /// <summary>
  /// 进入第一个开启扫荡的关卡,按星星
  /// </summary>
  /// <param name="star"></param>
  /// <returns></returns>
  public int GetFirstOpenSweep(int star)
  {
    // Returns id, not vipLv, of the first row in list order whose mopping_up_star reaches star.
    int firstOpenSweepLv = cfgList.Find(a => a.mopping_up_star >= star).id;
    return firstOpenSweepLv;
  }

  /// <summary>
  /// 获取当前等级下的战斗速率
  /// </summary>
  /// <returns></returns>
  public int GetBattlePlayRate()
  {
    int vipLevel = PlayerData.playerVo.vipLevel;
    VIPCfg vipDataCfg = GetCfg(vipLevel);
    return vipDataCfg.battle_speed;
  }

  public override VIPCfg GetCfg(int key)
  {
    VIPCfg vipDataCfg = base.GetCfg(key);
    // A missing key falls back to ListUtil.GetLast(cfgList) instead of returning null.
    if (vipDataCfg != null) return vipDataCfg;
    return ListUtil.GetLast(cfgList);
  }

}
