/*
 * Finds guide targets by GameObject name and fakes a click on one by sending it the OnClick
 * message.
 */
using UnityEngine;

public class UIGuideUtil
{
    public const string GuideButtonName = "CenterCircle";

    public static GameObject GetButtonByName(string name)
    {
        return GameObject.Find(name);
    }

    public static void ExcuteButtonFuntion(string name)
    {
        GetButtonByName(name).SendMessage("OnClick");
    }

    public static string CurButtonName = string.Empty;   
}
