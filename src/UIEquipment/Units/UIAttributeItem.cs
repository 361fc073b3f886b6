/*
 * Shows one attribute row: an icon, a name and a value, with an optional bonus label. The row is
 * either a numeric stat with its level or star bonus, or a buff with its name. A null entry shows
 * a zero HP placeholder. UpdateData always makes the row visible, and Hide is the only way to turn
 * it off.
 */
using UnityEngine;

/// <summary>
/// 属性项
/// </summary>
public class UIAttributeItem
{
    private UISprite AttributeIcon;
    private UILabel AttributeName;
    private UILabel AttributeNum;
    /// <summary>
    /// Optional. It stays null when the prefab has no AttributeNum/AddNum child, so every use
    /// checks it first.
    /// </summary>
    private UILabel AddNum;
    public GameObject go;

    public UIAttributeItem(GameObject go)
    {
        this.go = go;
        AttributeIcon = go.transform.Find("AttributeIcon/hp").GetComponent<UISprite>();
        AttributeName = go.transform.Find("AttributeName").GetComponent<UILabel>();
        AttributeNum = go.transform.Find("AttributeNum").GetComponent<UILabel>();
        Transform t = go.transform.Find("AttributeNum/AddNum");
        if (t != null)
        {
            AddNum = t.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// isUpLv chooses which bonus shows in AddNum: the level bonus when true, the star bonus when
    /// false.
    /// </summary>
    public void UpdateData(AttributeValue data,bool isUpLv = true)
    {
        go.SetActive(true);
        if (data == null)
        {
            
            // The placeholder uses the HP icon with a generic title and 0.
            AttributeIcon.spriteName = EquipUtil.GetAttributeSpriteName(EEquipAttribute.HP);
            AttributeName.text = Language.text("ui_equip_Attribute");
            AttributeNum.text = "0";

            if(AddNum != null)
            {
                AddNum.gameObject.SetActive(false);
            }

            return;
        }

        if (data.AttributeID != EEquipAttribute.None)
        {
            AttributeIcon.spriteName = EquipUtil.GetAttributeSpriteName(data.AttributeID);
            AttributeName.text = Language.text(EquipUtil.GetAttributeName(data.AttributeID));
            AttributeNum.text = data.value.ToString();
            if(AddNum != null)
            {
                if (isUpLv)
                {
                    // The bonus shows only when positive, for example lv_p 12 shows +12 and 0
                    // hides the label.
                    AddNum.gameObject.SetActive(data.lv_p > 0);
                    AddNum.text = "+" + data.lv_p;
                }
                else
                {
                    AddNum.gameObject.SetActive(data.star_p > 0);
                    AddNum.text = "+" + data.star_p;
                }
            }
        }
        else if (data.buffID != 0)
        {
            BuffCfg buff = BaseCfgHelper<BuffCfgHelper,BuffCfg>.instance.GetCfg(data.buffID);
            AttributeIcon.spriteName = buff.icon;
            AttributeName.text = Language.text("ui_equip_buffTitle");
            AttributeNum.text = buff.name;

            if (AddNum)
            {
                // Only the text is cleared, so AddNum keeps whatever active state an earlier stat
                // row gave it.
                AddNum.text = string.Empty;
            }
        }
    }

    public void Hide()
    {
        go.SetActive(false);
    }
}
