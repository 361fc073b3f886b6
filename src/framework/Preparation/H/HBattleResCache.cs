/*
 * Loads battle and UI resources and keeps them in one static cache keyed by asset path. Each typed
 * loader adds a fixed folder prefix and file extension and passes them to LoadResource, which asks
 * AssetMgr only on the first request for a path. Entries stay until Clear is called.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class HBattleResCache 
{
    /// <summary>
    /// Keyed by path alone, so a path must always be requested with the same T; the cast in
    /// LoadResource fails on a cached object of another type.
    /// </summary>
    private static Dictionary<string, object> ResourceCache = new Dictionary<string, object>();

    /// <summary>
    /// 加载地图配置
    /// </summary>
    public static string LoadMapConfig(string assetPath)
    {
        TextAsset textAsset = LoadResource<TextAsset>("Prefabs/MapConfig/" + assetPath, ".xml", AssetBundleType.Single);

        // A missing text asset yields string.Empty instead of null.
        return textAsset == null ? string.Empty : textAsset.text;
    }
    
    /// <summary>
    /// 加载剧情配置
    /// </summary>
    public static string LoadPlotConfig(string assetPath)
    {
        TextAsset textAsset = LoadResource<TextAsset>("Prefabs/PlotConfig/" + assetPath, ".xml", AssetBundleType.Single);

        return textAsset == null ? string.Empty : textAsset.text;
    }
    
    /// <summary>
    /// 加载图标
    /// </summary>
    public static Texture LoadIcon(string assetPath)
    {
        // The extension is passed separately and is not part of the key: LoadIcon("a") caches
        // under "Prefabs/Icons/Update/a".
        return LoadResource<Texture>("Prefabs/Icons/Update/" + assetPath, ".png", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载贴图
    /// </summary>
    public static Texture LoadTexture(string assetPath)
    {
        return LoadResource<Texture>("Prefabs/Textures/Update/" + assetPath, ".png", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载声音
    /// </summary>
    public static AudioClip LoadSound(string assetPath)
    {
        return LoadResource<AudioClip>("Prefabs/Sounds/Update/" + assetPath, ".mp3", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载UI预制件
    /// </summary>
    public static GameObject LoadUIPrefab(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/UIPrefab/" + assetPath, ".prefab", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载卡片预制件
    /// </summary>
    public static GameObject LoadCard(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/Cards/Update/" + assetPath, ".prefab", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载特效预制件
    /// </summary>
    public static GameObject LoadFx(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/FX/Update/" + assetPath, ".prefab", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载地图预制件
    /// </summary>
    public static GameObject LoadMapPrefab(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/MapPrefab/Update/" + assetPath, ".prefab", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载天气特效预制件
    /// </summary>
    public static GameObject LoadWeatherFx(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/WeatherFx/" + assetPath, ".prefab", AssetBundleType.Multi);
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    public static T LoadResource<T>(string path, string extension, AssetBundleType bundleType = AssetBundleType.Multi) where T : UnityEngine.Object
    {
        if (ResourceCache.ContainsKey(path))
        {
            return (T)ResourceCache[path];
        }

        // Whatever AssetMgr.LoadRes returns, null included, is stored, so a path that failed is
        // not asked for again until Clear.
        ResourceCache.Add(path, AssetMgr.LoadRes<T>(path, extension, bundleType));
        
        return (T)ResourceCache[path];
    }

    /// <summary>
    /// 清理缓存
    /// </summary>
    public static void Clear()
    {
        // Drops the references only; the loaded objects are not unloaded here.
        ResourceCache.Clear();
    }
}
