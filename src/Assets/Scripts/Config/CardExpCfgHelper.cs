/// <summary>
/// Holds one experience amount per row, keyed by its id through the shared config helper.
/// </summary>
public class CardExpCfg : ICfg
{
	public int id;

	public int exp;
	#region ICfg members

	public string GetKey()
	{
		return id.ToString();
	}

	public void Init()
	{
	}
	#endregion
}

public class CardExpCfgHelper : BaseCfgHelper<CardExpCfgHelper, CardExpCfg>
{
}
