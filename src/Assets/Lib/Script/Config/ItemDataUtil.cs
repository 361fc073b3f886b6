/*
 * Builds ItemData lists from reward text through StringUtil's pair parser. Each pair becomes one
 * ItemData, and empty text gives an empty list.
 */
using System.Collections.Generic;

public static class ItemDataUtil
{
    //"物品id_数量|物品id_数量"
    public static List<ItemData> ToItemList(string str)
    {
        return StringUtil.StringToPoint2(str, '|', '_').ConvertAll(a => new ItemData(a.x, a.y));
    }
}
