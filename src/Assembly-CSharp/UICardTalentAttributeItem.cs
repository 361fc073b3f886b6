/*
 * Shows one talent attribute row with the attribute name and the current bonus against the full
 * bonus for this talent level, both as percentages. The current bonus is interpolated between the
 * previous level's value and this level's value, by how far the food value has come toward this
 * level's threshold.
 */
using UnityEngine;

public class UICardTalentAttributeItem
{
    private UILabel AttributeName;
    private UILabel Value;

    public UICardTalentAttributeItem(GameObject go)
    {
        this.AttributeName = GameObjectUtil.FindChildComponent<UILabel>(go, "AttributeName");
        this.Value = GameObjectUtil.FindChildComponent<UILabel>(go, "Value");
    }

    internal void UpdateItem(int talent, ECareerType cardCareer, FoodValueInfo info)
    {
        EatFoodCfg cfg = BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>.instance.GetCfg(talent, info.type, cardCareer);
        int prevAttrValue = 0;
        // Talent 1 has no lower level, so the interpolation starts from 0.
        if (talent > 1)
        {
            EatFoodCfg cfg2 = BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>.instance.GetCfg(talent - 1, info.type, cardCareer);
            prevAttrValue = cfg2.attrValue;
        }
        // Example: previous 200, current 500, info.value 30 of foodParamValue 60 gives 200 + 300 *
        // 0.5 = 350. Rounded and divided by 100, it shows as 3.5%.
        float shownValue = ((float) prevAttrValue) + ((cfg.attrValue - prevAttrValue) * (((float) info.value) / ((float) cfg.foodParamValue)));
        shownValue = Mathf.Round(shownValue) / 100f;
        this.AttributeName.text = EquipUtil.GetAttributeName(cfg.attrType);
        this.Value.text = $"{shownValue}%/{cfg.attrValue / 100f}%";
    }
}
