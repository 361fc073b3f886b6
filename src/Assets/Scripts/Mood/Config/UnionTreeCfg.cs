/// <summary>
/// Guild tree level row holding the required maturity and the granted drop.
/// </summary>
public class UnionTreeCfg : GuildBuildBaseCfg
{

    /// <summary>
    /// 需要成熟度
    /// </summary>
    public int needMature;

    /// <summary>
    /// 需要掉落id
    /// </summary>
    public int dropId;
}
