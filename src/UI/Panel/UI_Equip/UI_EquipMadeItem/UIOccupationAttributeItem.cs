/*---------------------------------------------------------
*===========================================================
 功能描述： 职业属性条
*===========================================================
-----------------------------------------------------------*/
using UnityEngine;
using UIFramework;

/// <summary>
/// One occupation icon row; go is public so the owning panel can show or hide the row.
/// </summary>
public class UIOccupationAttributeItem
{
    private UISprite Occupation;
    public GameObject go;
    public UIOccupationAttributeItem(GameObject go)
    {
        this.go = go;
        Occupation = go.transform.Find("Occupation").GetComponent<UISprite>();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="eEquipOccupation"></param>
    internal void UpdateData(EEquipOccupation eEquipOccupation)
    {
        // The sprite name comes from EquipUtil's mapping for the given occupation value.
        Occupation.spriteName = EquipUtil.GetOccupationSpriteName(eEquipOccupation);
    }
}
