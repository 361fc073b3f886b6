/*
 * Defines a row of ten additive battle stats keyed by id, and a helper that loads the AttrPlus
 * table when it is constructed. AllAttribute turns the positive stats into AttributeValue entries,
 * builds that list once, and then reuses it.
 */
using System.Collections.Generic;

public class AttrPlusCfg : ICfg
{
    public int id;
    public double hp;
    public double mp;
    public double patk;
    public double matk;
    public double pdef;
    public double mdef;
    public double hit;
    public double eva;
    public double critical;
    public double resistCritical;

    /// <summary>
    /// Cache for AllAttribute; it stays null until the first read and is never rebuilt afterwards.
    /// </summary>
    private List<AttributeValue> allAttribute;

	public List<AttributeValue> AllAttribute
	{
		get
		{
			// Built on the first read only, so later changes to the stat fields do not show up.
			// Every caller gets the same list instance, so adding or removing entries changes what
			// all callers see.
			if (allAttribute == null)
			{
				allAttribute = new List<AttributeValue>();
				// Only strictly positive stats are added, in the fixed order hp, mp, patk, matk,
				// pdef, mdef, hit, eva, critical, resistCritical; zero or negative ones are
				// skipped. For example, hp 120, patk 0 and critical 5 give two entries: HP 120,
				// then Critical 5.
				if (0 < hp)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.HP, value = hp });
				}
				if (0 < mp)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.MP, value = mp });
				}
				if (0 < patk)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Patk, value = patk });
				}
				if (0 < matk)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Matk, value = matk });
				}
				if (0 < pdef)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Pdef, value = pdef });
				}
				if (0 < mdef)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Mdef, value = mdef });
				}
				if (0 < hit)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Hit, value = hit });
				}
				if (0 < eva)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Eva, value = eva });
				}
				if (0 < critical)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.Critical, value = critical });
				}
				if (0 < resistCritical)
				{
                    allAttribute.Add(new AttributeValue { AttributeID = EEquipAttribute.ResistCritical, value = resistCritical });
				}
			}
			return allAttribute;
		}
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

public class AttrPlusCfgHelper : BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>
{

    public AttrPlusCfgHelper()
    {
        AnalysisConfig(ConfigRule.AttrPlus);
    }
}
