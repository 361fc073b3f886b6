/*
 * Shows the equipment currently worn: its item icon, name, fixed attributes and additional
 * attributes. The constructor binds the child widgets by path once, and UpdateData refreshes them
 * all from an Equipment. When given null, it shows a "not selected" name and blank attribute
 * lists.
 */
using UnityEngine;
using System.Text;

public class UINowEquipView : IDispose
{
    private UIEquipItem nowEquip;
    private UILabel EquipName;
    private UILabel FixedAttribute;
    private UILabel AddAttributes;
    public UINowEquipView( GameObject go )
    {
        nowEquip = new UIEquipItem( GameObjectUtil.FindChild( go, "PART_Equip" ) );
        EquipName = go.transform.Find( "NowEquipInfor/EquipName" ).GetComponent<UILabel>();
        FixedAttribute = go.transform.Find( "NowEquipInfor/FixedAttribute/Label" ).GetComponent<UILabel>();
        AddAttributes = go.transform.Find( "NowEquipInfor/AddAttributes/Label" ).GetComponent<UILabel>();
    }
    public void UpdateData( Equipment equip )
    {
        // The icon is updated before the null check, so the item view also receives null.
        nowEquip.UpdateData( equip );
        if( equip == null )
        {
            EquipName.text = Language.text("ui_card_ChangeEquip_NotSelect");
            FixedAttribute.text = string.Empty;
            AddAttributes.text = string.Empty;
        }
        else
        {
            EquipName.text = equip.EquipCfg.name;
            var sb = new StringBuilder();
            for( int i = 0; i < equip.FixedAttributeValues.Count; i++ )
            {
                // One line per fixed attribute in the form "name+value", each ending with CRLF.
                sb.AppendFormat( "{0}+{1}\r\n", EquipUtil.GetAttributeName( equip.FixedAttributeValues[i].AttributeID ), equip.FixedAttributeValues[i].value );
            }
            FixedAttribute.text = sb.ToString();
            // A fresh builder, so the fixed-attribute lines do not carry over into the additional
            // list.
            sb = new StringBuilder();
            for( int i = 0; i < equip.AddtionalAttributeValues.Count; i++ )
            {
                // A nonzero buffID turns the line into the buff title plus the buff config's name;
                // otherwise the entry is shown as attribute+value like the fixed ones.
                if( equip.AddtionalAttributeValues[i].buffID != 0 )
                {
                    sb.AppendFormat( "{0}:{1}\r\n", Language.text( "ui_equip_buffTitle" ), BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.GetCfg( equip.AddtionalAttributeValues[i].buffID ).name );
                }
                else
                {
                    sb.AppendFormat( "{0}+{1}\r\n", EquipUtil.GetAttributeName( equip.AddtionalAttributeValues[i].AttributeID ), equip.AddtionalAttributeValues[i].value );
                }
            }
            AddAttributes.text = sb.ToString();
        }
    }
    public void Dispose()
    {
        // Only the item view is disposed; the labels belong to the GameObject.
        if( nowEquip != null )
        {
            nowEquip.Dispose();
        }
    }
}
