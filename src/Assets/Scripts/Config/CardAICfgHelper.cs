/*
 * Holds an AI row keyed by id whose value string StringUtil parses into nested lists of EAIType
 * steps; GetAiList reparses the string on every call and does not cache the result.
 */
using System.Collections.Generic;

public class CardAICfg : ICfg
{
	public int id;
	/// <summary>
	/// 一个对应怪物的ai行为
	/// </summary>
	public string value;
    /// <summary>
    /// key==怪物ai类型，value==ai智能行为序列
    /// </summary>
	public List<List<EAIType>> GetAiList()
	{
		return StringUtil.GetListByString<EAIType>(value);
	}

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

public class CardAICfgHelper : BaseCfgHelper<CardAICfgHelper, CardAICfg>
{
    public CardAICfgHelper()
    {
    }
}
