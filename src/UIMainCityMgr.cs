using UIFramework;
using UnityEngine;

/// <summary>
/// UI主界面管理器
/// </summary>
public class UIMainCityDataMgr
{

    /// <summary>
    /// 标记是否是从游戏界面返回
    /// </summary>
    public static bool isGameing = false;


    /// <summary>
    /// Empty. The class's only state is static, shared by all instances.
    /// </summary>
    public UIMainCityDataMgr()
    { 
    
    }
}
