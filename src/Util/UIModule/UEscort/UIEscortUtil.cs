/*
 * Formats escort cost values for labels.
 */
using UnityEngine;
public class UIEscortUtil
{
    internal static string GetCostTimeText(int costTime)
    {
        // Minutes become hours and minutes with zero seconds: 90 gives 01:30:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", costTime / 60, costTime % 60, 0);
    }

    internal static string GetCostDiamonds(int diamonds)
    {
        return diamonds == 0 ? Language.text("ui_shop_Free") : diamonds.ToString();
    }
}
