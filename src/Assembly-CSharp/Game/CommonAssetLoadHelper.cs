/*
 * Holds the shared path and naming rules for loading and updating. PathRule builds local folders
 * under persistent data, the in-APK asset URL and the server addresses. ResRule holds the file
 * extensions and the per-category folder prefixes that AssetMgr adds to asset names. The manifest
 * lookup, the download flow and the bundle loader all build their paths from these values.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 资源路径规则
/// </summary>
public class PathRule
{
    /// <summary>
    /// 主资源路径
    /// </summary>
    public readonly static string AppPersistentDataPath = Application.persistentDataPath + "/";

    /// <summary>
    /// 资源主路径
    /// </summary>
    public static string ResPath
    {
        // Root for downloaded and copied bundles. AssetBundleLoad reads non-StreamingAssets
        // entries from here, and the manifest map is stored here too.
        get { return AppPersistentDataPath + "SJ_RES/"; }
    }

    /// <summary>
    /// 平台路径
    /// </summary>
    public readonly static string buildTargetPath = "Android/";

    /// <summary>
    /// 平台名称
    /// </summary>
    public readonly static string buildTarget = "Android";

    /// <summary>
    /// 资源下载压缩包路径
    /// </summary>
    public static string DownloadZipFilePath
    {
        // Staging folder for downloads. ResInitMgr copies it into ResPath and then deletes it.
        get { return AppPersistentDataPath + "download/"; }
    }

    /// <summary>
    /// 版本文件名
    /// </summary>
    public static string UpdateVersionsName = "UpdateVersions.xml";

    //动态资源下载地址的配置文件名
    public static string UpdateDataURL = "DataUrl.xml";

    //本地需更新资源索引文件名
    public static string UpdateABMap = "UpdateABMap.ab";

    //本地需更新压缩包资源索引文件名
    public static string UpdateZipABMap = "UpdateZipABMap.ab";

    //当前资源库索引文件名
    public static string ManifestMap = "ManifestMap.ab";

    //StreamingAsset 包下路径
    private static string _StreamingAssetPath = ResPath;

    public static string StreamingAssetPath()
    {
        // Adds a trailing separator once and stores it in the static field, so later calls return
        // the value unchanged. ResPath already ends in "/", so nothing is added where the
        // separator is '/'.
        if (_StreamingAssetPath[_StreamingAssetPath.Length - 1] != Path.DirectorySeparatorChar) _StreamingAssetPath += Path.DirectorySeparatorChar;
        return _StreamingAssetPath;
    }

    // StreamingAsset 临时包路径  
    public static string TmpStreamingAssetPath { get { return ""; } }

    /// <summary>
    /// assets apk包下路径
    /// </summary>
    public static string AppDataPath
    {
        // A jar:file URL points inside the APK, for reading packaged assets through a URL loader.
        get { return "jar:file://" + Application.dataPath + "!/assets/"; }
    }

    //获取更新动态资源时的配置地址下载服务器根路径
    public static string ServerRootPath
    {
        // Uses the engine's master address when an Engine exists, otherwise a fixed fallback; both
        // get a trailing "/".
        get { return (Engine.Instance != null ? Engine.Instance.masterAddress : "http://203.0.113.1:8080") + "/"; }
    }

    //动态资源下载服务器
    public static string ServerDataPath
    {
        get { return ServerRootPath + "/" + buildTargetPath; }
    }

    //动态资源下载服务器
    public static string DataUrl;
    public static string UpdateDataPath
    {
        // DataUrl is set by ResInitMgr.GetOSSUrl. Before that it is null, and concatenation turns
        // null into "", giving "/Android/".
        get { return DataUrl + "/" + buildTargetPath; }
    }
}

/// <summary>
/// 加载资源后缀名（为之后修改资源格式方便）
/// </summary>
public class ResRule
{
    //后缀名定义
    public const string MANIFEST = ".manifest";
    public const string PREFAB = ".prefab";
    public const string XML = ".xml";
    public const string PNG = ".png";
    public const string MP3 = ".mp3";
    public const string ZIP = ".zip";
    public const string TXT = ".txt";
    public const string AB = ".ab";

    public const string MULTI = "Multi/";
    public const string SINGLE = "Single/";

    public const string DS = "Assets/DS/";
    public const string PREFAB_PATH = "Prefabs/";
    public const string MAP_CONFIG_PATH = "Prefabs/MapConfig/";
    public const string CONFIG_PATH = "Prefabs/Config/";
    public const string PLOT_CONFIG_PATH = "Prefabs/PlotConfig/";
    /// <summary>
    /// Folders ending in "Update/" pair with LoadRes's "/Prefab/" fallback and with the manifest
    /// lookup's reverse swap.
    /// </summary>
    public const string CARD_PATH = "Prefabs/Cards/Update/";
    public const string FX_PATH = "Prefabs/FX/Update/";
    public const string UI_PATH = "Prefabs/UIPrefab/";
    public const string TEXTURE_PATH = "Prefabs/Textures/Update/";
    public const string ICON_PATH = "Prefabs/Icons/Update/";
    public const string MAP_PREFAB_PATH = "Prefabs/MapPrefab/Update/";
    public const string WEATHER_FX_PATH = "Prefabs/WeatherFx/";
    public const string SOUND_PATH = "Prefabs/Sounds/Update/";
}
