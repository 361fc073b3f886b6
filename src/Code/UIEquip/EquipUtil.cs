/// <summary>
/// 装备相关工具类，例如名字到Icon映射
/// </summary>
public class EquipUtil
{
    #region ICON

    /// <summary>
    /// 属性对应的图标名称
    /// </summary>
    public static string GetAttributeSpriteName(EEquipAttribute key)
    {
        // Maps each attribute to a sprite name; values with no case get an empty string.
        switch (key) {
            case EEquipAttribute.HP:
                return "左栏-信息图标体力";
            case EEquipAttribute.MP:
                return "魔力";
            case EEquipAttribute.Patk:
                return "左栏-信息图标物攻";
            case EEquipAttribute.Matk:
                return "左栏-信息图标魔攻";
            case EEquipAttribute.Pdef:
                return "物防";
            case EEquipAttribute.Mdef:
                return "魔抗";
            case EEquipAttribute.Hit:
                return "命中";
            case EEquipAttribute.Eva:
                return "闪避";
            case EEquipAttribute.Critical:
                // Critical and ResistCritical return the same sprite.
                return "左栏-信息图标跳跃";
            case EEquipAttribute.ResistCritical:
                return "左栏-信息图标跳跃";
            case EEquipAttribute.Movement:
                return "左栏-信息图标移动";
            case EEquipAttribute.Speed:
                return "速度";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Buff对应的状态图标名称，从BuffCfg中提取。Buff=0时返回无职业底框图标
    /// </summary>
    public static string GetBuffSpriteName(int buffID)
    {
        // Buff id 0 means no buff and gets the fallback frame sprite; any other id is looked up in
        // BuffCfgHelper and returns its icon.
        if (buffID != 0) {
            BuffCfg cfg = BuffCfgHelper.instance.GetCfg(buffID);
            return cfg.icon;
        }
        else {
            return "无属性职业底框";
        }
    }

    /// <summary>
    /// 卡牌职业对应的图标名称
    /// </summary>
    public static string GetOccupationSpriteName(EEquipOccupation occupation)
    {
        // Maps each occupation to its class sprite; Monster has its own entry and unknown values
        // get an empty string.
        switch (occupation) {
            case EEquipOccupation.Caster:
                return "卡片信息-职业-杖";
            case EEquipOccupation.Saber:
                return "卡片信息-职业-剑";
            case EEquipOccupation.Archer:
                return "卡片信息-职业-箭";
            case EEquipOccupation.Doctor:
                return "卡片信息-职业-治疗";
            case EEquipOccupation.Tank:
                return "卡片信息-职业-盾";
            case EEquipOccupation.Monster:
                return "卡片信息-职业-魔物";
            default:
                return string.Empty;
        }
    }

    #endregion

    /// <summary>
    /// 卡牌属性名称
    /// </summary>
    public static string GetAttributeName(EEquipAttribute key)
    {
        // Returns localized attribute names through language keys; unknown values get an empty
        // string.
        switch (key) {
            case EEquipAttribute.HP:
                return Language.text("ui_attr_hp");
            case EEquipAttribute.MP:
                return Language.text("ui_attr_mp");
            case EEquipAttribute.Patk:
                return Language.text("ui_attr_patk");
            case EEquipAttribute.Matk:
                return Language.text("ui_attr_matk");
            case EEquipAttribute.Pdef:
                return Language.text("ui_attr_pdef");
            case EEquipAttribute.Mdef:
                return Language.text("ui_attr_mdef");
            case EEquipAttribute.Hit:
                // Hit uses the key ui_attr_dex.
                return Language.text("ui_attr_dex");
            case EEquipAttribute.Eva:
                return Language.text("ui_attr_eva");
            case EEquipAttribute.Critical:
                return Language.text("ui_attr_critical");
            case EEquipAttribute.ResistCritical:
                return Language.text("ui_attr_resistCritical");
            case EEquipAttribute.Movement:
                return Language.text("ui_attr_mov");
            case EEquipAttribute.Speed:
                return Language.text("ui_attr_spe");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Buff状态的名称
    /// </summary>
    internal static string GetBuffName(int buffID)
    {
        // Unlike GetBuffSpriteName, buff id 0 yields an empty string here instead of a fallback.
        if (buffID != 0) {
            BuffCfg cfg = BuffCfgHelper.instance.GetCfg(buffID);
            return cfg.name;
        }
        return string.Empty;
    }
}
