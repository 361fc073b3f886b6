/*
 * Equipment config keyed by id, with growth values stored as fields named after an attribute plus
 * _lv_p or _star_p. FixedAttributeValues pairs each listed fixed attribute with its two growth
 * values, which are found by reflection. The helper in Logic loads the table on first access and
 * filters entries by slot.
 */
using System.Collections.Generic;
using System.Reflection;

//装备
public class EquipCfg : ICfg
{
    public int id;
    public string _name;
    public string _description;
    public string icon;
    public EItemQuality quality;
    public EEquipSlot slot;
    public List<EEquipOccupation> occupation;
    public List<EEquipAttribute> fixedAttribute;
    public int maxStar;
    public int maxUpLvTimes;
    public double hp_lv_p, hp_star_p, mp_lv_p, mp_star_p, patk_lv_p, patk_star_p, matk_lv_p, matk_star_p;
    public double pdef_lv_p, pdef_star_p, mdef_lv_p, mdef_star_p, hit_lv_p, hit_star_p, eva_lv_p, eva_star_p;
    public double critical_lv_p, critical_star_p, resistCritical_lv_p, resistCritical_star_p;
    public double movement_lv_p, movement_star_p, speed_lv_p, speed_star_p;

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public List<AttributeValue> FixedAttributeValues
    {
        // Builds a new list on every read, with two reflection lookups per attribute.
        get { return fixedAttribute.ConvertAll(a => new AttributeValue { AttributeID = a, lv_p = Growth(a, "_lv_p"), star_p = Growth(a, "_star_p") }); }
    }

    private double Growth(EEquipAttribute attribute, string suffix)
    {
        // The field name is the enum member's name followed by the suffix, matched ignoring case.
        // A member with no matching public field makes GetField return null, so GetValue throws.
        return (double)GetType().GetField(attribute + suffix, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).GetValue(this);
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

namespace Logic
{
    public class EquipCfgHelper : BaseCfgHelper<EquipCfgHelper, EquipCfg>
    {
        public EquipCfgHelper()
        {
            AnalysisConfig(ConfigRule.EquipCfg);
        }

        public List<EquipCfg> GetCfgByType(EUIEquipSlot slot)
        {
            // The two enum types are compared by integer value, so EUIEquipSlot and EEquipSlot
            // must share the same numbering.
            return cfgList.FindAll(a => (int)a.slot == (int)slot);
        }
    }
}
