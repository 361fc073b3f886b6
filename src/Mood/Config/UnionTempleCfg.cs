/// <summary>
/// Guild temple level row carrying a percentage bonus.
/// </summary>
public class UnionTempleCfg : GuildBuildBaseCfg
{
    /// <summary>
    /// 加成百分比
    /// </summary>
    public double addEffect;
}
