/// <summary>
/// Guild smelter level row adding a forge level requirement and a drop package.
/// </summary>
public class UnionSmelteCfg : GuildBuildBaseCfg
{
  
    /// <summary>
    /// 需要锻造等级
    /// </summary>
    public int needLaunch;

    /// <summary>
    /// 掉落包id
    /// </summary>
    public int dropId;

}
