/*
 * Loads game assets by category and frees asset memory. Each Load wrapper adds a fixed folder
 * prefix from ResRule and a file extension, then calls LoadRes. LoadRes asks the AssetBundleLoad
 * singleton for the object and, if that fails, retries once with "/Update/" swapped for
 * "/Prefab/". A failure is logged and null is returned. The release methods unload unused Unity
 * assets or empty the shared AssetBundleMemManager cache.
 */
using System;
using UnityEngine;
using GameFramework;

public class AssetMgr : PureSingleton<AssetMgr>
{
    // 资源缓存管理类
    static readonly AssetBundleMemManager m_AssetBundleMemMgr = new AssetBundleMemManager();
    /// <summary>
    /// 清理内存
    /// </summary>
    public void ReleaseUnusedAsset()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// 清理ab资源内存
    /// </summary>
    public void ReleaseAllAssetBundle()
    {
        // This empties only the AssetBundleMemManager caches; bundles held in
        // AssetBundleLoad.CacheAb are not touched here.
        m_AssetBundleMemMgr.RemoveAllAssetBundle();
        GC.Collect();
    }

    public static string LoadMapConfig(string assetPath)
    {
        // Config loaders pass Single, so the bundle is named after the folder and not the file. A
        // missing asset gives an empty string, never null.
        TextAsset ta = LoadRes<TextAsset>(ResRule.MAP_CONFIG_PATH + assetPath, ResRule.XML, AssetBundleType.Single);
        return ta == null ? string.Empty : ta.text;
    }

    public static string LoadPlotConfig(string assetPath)
    {
        TextAsset ta = LoadRes<TextAsset>(ResRule.PLOT_CONFIG_PATH + assetPath, ResRule.XML, AssetBundleType.Single);
        return ta == null ? string.Empty : ta.text;
    }

    public static string LoadConfig(string assetPath)
    {
        TextAsset ta = LoadRes<TextAsset>(ResRule.CONFIG_PATH + assetPath, ResRule.XML, AssetBundleType.Single);
        return ta == null ? string.Empty : ta.text;
    }

    public static Texture LoadIcon(string assetPath)
    {
        return LoadRes<Texture>(ResRule.ICON_PATH + assetPath, ResRule.PNG);
    }

    public static Texture LoadTexture(string assetPath)
    {
        return LoadRes<Texture>(ResRule.TEXTURE_PATH + assetPath, ResRule.PNG);
    }

    public static AudioClip LoadSound(string assetPath)
    {
        return LoadRes<AudioClip>(ResRule.SOUND_PATH + assetPath, ResRule.MP3);
    }

    public static GameObject LoadUIPrefab(string assetPath)
    {
        // Loading and dialog prefabs skip bundles and come from Resources, using the raw path with
        // no UI_PATH prefix or extension.
        if (assetPath.Contains("UI_Loading/") || assetPath.Contains("UI_Dialog/"))
            return Resources.Load<GameObject>(assetPath);
        return LoadRes<GameObject>(ResRule.UI_PATH + assetPath, ResRule.PREFAB);
    }

    public static GameObject LoadCard(string assetPath)
    {
        return LoadRes<GameObject>(ResRule.CARD_PATH + assetPath, ResRule.PREFAB);
    }

    public static void UnloadCard(string assetPath)
    {
        // Builds the same path LoadCard uses, with Multi, so the manifest lookup finds the bundle
        // that LoadCard opened.
        PureSingleton<AssetBundleLoad>.instance.UnloadAssetBundle(ResRule.CARD_PATH + assetPath + ResRule.PREFAB, AssetBundleType.Multi);
    }

    public static GameObject LoadFx(string assetPath)
    {
        return LoadRes<GameObject>(ResRule.FX_PATH + assetPath, ResRule.PREFAB);
    }

    public static GameObject LoadMapPrefab(string assetPath)
    {
        return LoadRes<GameObject>(ResRule.MAP_PREFAB_PATH + assetPath, ResRule.PREFAB);
    }

    public static GameObject LoadWeatherFx(string assetPath)
    {
        return LoadRes<GameObject>(ResRule.WEATHER_FX_PATH + assetPath, ResRule.PREFAB);
    }

    public static T LoadRes<T>(string path, string extension, AssetBundleType bundleType = AssetBundleType.Multi) where T : UnityEngine.Object
    {
        T t = null;

		t = PureSingleton<AssetBundleLoad>.instance.GetAssetObjectAtPath<T>(path + extension, bundleType);

		// Fallback example: "Prefabs/Cards/Update/a" + ".prefab" becomes
		// "Prefabs/Cards/Prefab/a.prefab". Paths without "/Update/" are looked up unchanged a
		// second time.
		if (t == null)
		    t = PureSingleton<AssetBundleLoad>.instance.GetAssetObjectAtPath<T>(path.Replace("/Update/", "/Prefab/") + extension, bundleType);

        // Logs the full requested path in red rich text; callers must handle the null result.
        if (t == null)
            OutLog.Log(string.Format("<color='red'>Load Failed {0}</color>", path + extension));

        return t;
    }
}
