/// <summary>
/// Extends the shared card stats with a star, an actor type, and isSource and isBoss flags stored
/// as ints; rows are keyed by id through CardBaseCfg.
/// </summary>
public class MonsterCfg : CardBaseCfg, ICfg
{
	public int star;

	public EActorType actorType;

	#region lx
	/// <summary>
	/// 是不是起始点怪
	/// </summary>
	public int isSource;
	/// <summary>
	/// 是不是boss
	/// </summary>
	public int isBoss;
	#endregion

}

public class MonsterCfgHelper : BaseCfgHelper<MonsterCfgHelper, MonsterCfg>
{
	public MonsterCfgHelper()
	{
		AnalysisConfig(ConfigRule.MonsterCfg);
	}
}
