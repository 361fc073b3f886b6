/*
 * Loads assets out of asset bundles, first loading every bundle the target depends on, and keeps
 * each loaded bundle in a shared cache keyed by bundle file name. The public lookup lowercases the
 * name, derives its bundle path, asks AssetBundleManager for manifest data and picks the root
 * folder by the manifest's dependency type. Unloading drops a bundle and its listed dependencies
 * from the cache; unloading everything also disposes SoundMgr.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class AssetBundleLoad : PureSingleton<AssetBundleLoad>
{
    public Dictionary<string, AssetBundle> CacheAb = new Dictionary<string, AssetBundle>();
    private string AppDataPath = Application.dataPath + "!assets/";

    public AssetBundleLoad()
    {
    }

    public T GetAssetObjectAtPath<T>(string abName, AssetBundleType bundleType) where T : UnityEngine.Object
    {
        abName = abName.ToLower();
        ManifestData manifestData = AssetBundleManager.instance.GetAssetBundleDataAtPath(GetAssetBundlePath(abName, bundleType).ToLower());
        if (manifestData == null)
            return null;
        if (manifestData.dependenciesType == DependenciesType.StreamingAssets) //StreamingAssets下的ab取的就是AppDataPath，APK资源集合
        {
            return GetAssetObjectAtPath<T>(AppDataPath, abName, bundleType, manifestData);
        }
        else
        {
            // Bundles not of the StreamingAssets type are read from PathRule.ResPath instead.
            return GetAssetObjectAtPath<T>(PathRule.ResPath, abName, bundleType, manifestData);
        }
    }

    T GetAssetObjectAtPath<T>(string path, string abName, AssetBundleType bundleType, ManifestData manifestData) where T : UnityEngine.Object
    {
        List<string> dependencies = manifestData.dependencies;
        // Dependencies are loaded before the main bundle so they sit in the cache; their return
        // values are not used.
        for (int i = 0; i < dependencies.Count; i++)
            LoadFromFile(path, dependencies[i]);
        AssetBundle bundle = LoadFromFile(path, manifestData.abName);
        if (bundle == null)
            return null;
        // The asset inside the bundle is looked up by the lowercased file-name part of abName.
        T t = bundle.LoadAsset<T>(StringUtil.GetFileName(abName).ToLower());

        return t;
    }

    AssetBundle LoadFromFile(string path, string fileName)
    {
        // A cached entry is returned as is, so a bundle is opened from disk only once per cache
        // key.
        if (CacheAb.ContainsKey(fileName))
            return CacheAb[fileName];
        try
        {
            CacheAb[fileName] = AssetBundle.LoadFromFile(path + fileName);
        }
        catch(System.Exception e)
        {
        }
        // The Unity object check skips naming when the load returned no bundle.
        if (CacheAb[fileName])
            CacheAb[fileName].name = fileName;
        return CacheAb[fileName];
    }

    string GetAssetBundlePath(string path, AssetBundleType bundleType)
    {
        // Multi keeps the full path; otherwise the last segment is dropped, e.g. "ui/panel/login"
        // maps to "ui/panel" plus ResRule.AB.
        if (bundleType == AssetBundleType.Multi)
            return path + ResRule.AB;
        if (path.LastIndexOf('/') >= 0)
            path = path.Substring(0, path.LastIndexOf('/'));
        return path + ResRule.AB;
    }

    /// <summary>
    /// 卸载某一AssetBundle相关的ab
    /// </summary>
    /// <param name="abName"></param>
    /// <param name="bundleType"></param>
    public void UnloadAssetBundle(string abName, AssetBundleType bundleType)
    {
        abName = abName.ToLower();
        ManifestData manifestData = AssetBundleManager.instance.GetAssetBundleDataAtPath(GetAssetBundlePath(abName, bundleType).ToLower());
        if (manifestData == null)
            return;

        if (CacheAb.ContainsKey(manifestData.abName))
        {
            if (CacheAb[manifestData.abName])
                CacheAb[manifestData.abName].Unload(false);
            CacheAb.Remove(manifestData.abName);
        }

        List<string> dependencies = manifestData.dependencies;
        dependencies.ForEach(str =>
        {
            if (CacheAb.ContainsKey(str))
            {
                if (CacheAb[str])
                    CacheAb[str].Unload(false);
                CacheAb.Remove(str);
            }
        });
    }

    /// <summary>
    /// 释放所有缓存的ab资源
    /// </summary>
    public void UnloadAllAssetBundle()
    {
		CacheAb.Values.ForEach(ab => 
		{
			if (ab)
				ab.Unload(true);
		});
		CacheAb.Clear();
		SoundMgr.instance.Dispose();
	}
}
