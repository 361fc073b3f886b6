/*
 * Shows a rune's icon and a list of its fixed attributes. The GoodsSVo overload records the bag
 * item and passes on its ItemCfg, or clears the display when it is null.
 */
using UnityEngine;
using System.Text;

public class UICardRuneInfoItem
{
	internal GoodsSVo data;
	private UITexture JingnengIcon;
	private UILabel FixedAttribute;
	public UICardRuneInfoItem(GameObject go)
	{
		JingnengIcon = go.FindChildComponent<UITexture>("JingnengIcon/Texture");
		FixedAttribute = go.FindChildComponent<UILabel>("FixedAttribute/Label");
	}

	public void UpdateItem(ItemCfg item = null)
	{
		// A null item clears the stored item, the icon and the text.
		if (item == null)
		{
			data = null;
			JingnengIcon.mainTexture = null;
			FixedAttribute.text = string.Empty;
			return;
		}
		JingnengIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
		StringBuilder sb = new StringBuilder();
		AttrPlusCfg cfg =  BaseCfgHelper<AttrPlusCfgHelper,AttrPlusCfg>.instance.GetCfg(item.id);
		for (int i = 0; i < cfg.AllAttribute.Count; ++i)
		{
            // Each attribute becomes a "name+value" line ending in CRLF, in the order of
            // AllAttribute.
            sb.AppendFormat("{0}+{1}\r\n", EquipUtil.GetAttributeName(cfg.AllAttribute[i].AttributeID), cfg.AllAttribute[i].value);
		}
        FixedAttribute.text = sb.ToString();
	}

    public void UpdateItem(GoodsSVo item)
    {
        // data is stored before the null check. On null, the parameterless call clears it again
        // along with the icon and text.
        data = item;
        if (item == null)
        {
            UpdateItem();
            return;
        }
        UpdateItem(item.Cfg);
    }
}
