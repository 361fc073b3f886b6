using System;
using UnityEngine;

public static class GameUtil
{
    /// <summary>
    /// 执行并捕获异常
    /// </summary>
    public static void SafeRun(Action act, Action<Exception> onError = null)
    {
        if (act == null) return;
        try
        {
            act();
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex);
            if (onError != null)
            {
                onError(ex);
            }
        }
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return NGUITools.AddChild(parent, prefab);
    }
}
