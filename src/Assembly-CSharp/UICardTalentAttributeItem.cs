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
        int num = 0;
        if (talent > 1)
        {
            EatFoodCfg cfg2 = BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>.instance.GetCfg(talent - 1, info.type, cardCareer);
            num = cfg2.attrValue;
        }
        float num2 = ((float) num) + ((cfg.attrValue - num) * (((float) info.value) / ((float) cfg.foodParamValue)));
        num2 = Mathf.Round(num2) / 100f;
        this.AttributeName.text = EquipUtil.GetAttributeName(cfg.attrType);
        this.Value.text = $"{num2}%/{((float) (cfg.attrValue / 100f))}%";
    }
}
