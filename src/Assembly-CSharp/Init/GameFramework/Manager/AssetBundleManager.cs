/*
 * Keeps the tables behind resource updates. manifestDatas maps a lowercased bundle path to its
 * bundle file, dependencies and source, and AssetBundleLoad resolves every load and unload through
 * GetAssetBundleDataAtPath. assetBundleDatas collects downloaded-bundle records that the save
 * methods write as JSON. Each save also raises the counters in the UpdateVersions file. The
 * manifest table is rebuilt from the ManifestMap in ResPath or from the temp build-target folder,
 * and AddManifestData loads the temp copy first when the table is empty.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace GameFramework
{
    /// <summary>
    /// Counters that SaveUpdateVersions raises and writes as JSON; both start at 0 when no file
    /// exists.
    /// </summary>
    public class UpdateVersions
    {
        //MaterManifest.ab 热更新处理数据
        public int resVer = 0;

        //Xmls.ab 热更新处理数据
        public int zipVer = 0;
    }

    /// <summary>
    /// 解析的Manifest资源数据
    /// </summary>
    public class ManifestName
    {
        public string abName;
        public DependenciesType dependenciesType;
    }

    /// <summary>
    /// abName is both the key in manifestDatas and the CacheAb key in AssetBundleLoad;
    /// dependenciesType picks the folder the bundle is read from.
    /// </summary>
    public class ManifestData
    {
        public string abName;
        public List<string> dependencies;
        public DependenciesType dependenciesType;
    }

    /// <summary>
    /// 本地下载表，用来查询资源下载状态
    /// </summary>
    public class AssetBundleData
    {
        public string abName;
        public string abHash;
        public long size;
        public AssetBundleType type;

        public AssetBundleData() { }

        /// <summary>
        /// The int is cast straight to AssetBundleType; a value with no matching member is kept as
        /// it is.
        /// </summary>
        public AssetBundleData(string abName, string abHash, long size, int type)
        {
            this.abName = abName;
            this.abHash = abHash;
            this.size = size;
            this.type = (AssetBundleType)type;
        }
    }

    public class AssetBundleManager : PureSingleton<AssetBundleManager>
    {
        List<AssetBundleData> assetBundleDatas = new List<AssetBundleData>();

        //ManifestData.ab 引用热更新数据
        Dictionary<string, ManifestData> manifestDatas = new Dictionary<string, ManifestData>();
        Dictionary<string, AssetBundleData> assetBundleDataDic = new Dictionary<string, AssetBundleData>();

        //缓存从服务器下载的ManifestData.ab下来后解析出来的数据
        public List<ManifestName> manifestNames = new List<ManifestName>();

        /// <summary>
        /// 清空本地缓存数据
        /// </summary>
        public void ClearAllAssetBundle()
        {
            assetBundleDatas.Clear();
        }

        public void ClearAllManifestData()
        {
            manifestDatas.Clear();
        }

        public void ClearAllManifestName()
        {
            manifestNames.Clear();
        }

        /// <summary>
        /// 添加一条本地下载数据
        /// </summary>
        /// <param name="data"></param>
        public void AddAssetBundle(AssetBundleData data)
        {
            if (data == null)
                return;
            // No duplicate check, so adding the same record twice writes it twice.
            assetBundleDatas.Add(data);
        }

        /// <summary>
        /// 添加ManifestData...(外网用)
        /// </summary>
        /// <param name="data"></param>
        public void AddManifestData(ManifestData data)
        {
            if (data == null)
                return;
            // The first add into an empty table loads the temp ManifestMap, so new entries merge
            // over it. A later entry with the same abName replaces the earlier one.
            if (manifestDatas.Count == 0)
                RecoverManifestDataFromTemp();
            manifestDatas[data.abName] = data;
        }

        /// <summary>
        /// 添加一条获取到的ManifestName数据
        /// </summary>
        /// <param name="name"></param>
        public void AddManifestName(ManifestName name)
        {
            manifestNames.Add(name);
        }

        public void SaveAssetBundleToLocal(string path)
        {
            if (path[path.Length - 1] != Path.DirectorySeparatorChar) path += Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            FileInfo fi = new FileInfo(path + PathRule.UpdateABMap);
            // CreateText overwrites any existing UpdateABMap with the current list.
            StreamWriter sw = fi.CreateText();
            string json = LitJson.JsonMapper.ToJson(assetBundleDatas);
            sw.WriteLine(json);
            sw.Close();
            sw.Dispose();
            SaveUpdateVersions(path, false);
        }

        public void SaveUpdateAssetBundleToLocal(string path)
        {
            if (path[path.Length - 1] != Path.DirectorySeparatorChar) path += Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string filePath = path + PathRule.UpdateABMap;
            // Records already in the file are appended to the in-memory list and stay there after
            // the call. An empty file returns early, with nothing written and no version raised.
            if (File.Exists(filePath))
            {
                string mapString = File.ReadAllText(filePath);
                if (string.IsNullOrEmpty(mapString))
                    return;
                List<AssetBundleData> list = Util.ToObject<List<AssetBundleData>>(mapString);
                assetBundleDatas.AddRange(list);
            }
            FileInfo fi = new FileInfo(path + PathRule.UpdateABMap);
            StreamWriter sw = fi.CreateText();
            string json = LitJson.JsonMapper.ToJson(assetBundleDatas);
            sw.WriteLine(json);
            sw.Close();
            sw.Dispose();
            SaveUpdateVersions(path, false);
        }

        void SaveUpdateVersions(string path, bool isZip)
        {
            string filePath = path + PathRule.UpdateVersionsName;
            UpdateVersions uv = new UpdateVersions();
            // A missing or empty file starts from zeros. A first plain save writes resVer 1 and
            // zipVer 0, and a zip save raises both.
            if (File.Exists(filePath))
            {
                string versionString = File.ReadAllText(filePath);
                if (!string.IsNullOrEmpty(versionString))
                    uv = Util.ToObject<UpdateVersions>(versionString);
            }
            uv.resVer++;
            if (isZip)
                uv.zipVer++;
            FileInfo fi = new FileInfo(path + PathRule.UpdateVersionsName);
            StreamWriter sw = fi.CreateText();
            sw.WriteLine(Util.ToJson(uv));
            sw.Close();
            sw.Dispose();
        }

        public void SaveAssetBundleToLocalZip(string path)
        {
            if (path[path.Length - 1] != Path.DirectorySeparatorChar) path += Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            FileInfo fi = new FileInfo(path + PathRule.UpdateZipABMap);
            StreamWriter sw = fi.CreateText();
            string json = LitJson.JsonMapper.ToJson(assetBundleDatas);
            sw.WriteLine(json);
            sw.Close();
            sw.Dispose();
            // Same as SaveAssetBundleToLocal but writes UpdateZipABMap and also raises zipVer.
            SaveUpdateVersions(path, true);
        }

        //保存从服务器获取到的ManifestData.ab解析后的数据(外网用)
        public void SaveAssetBundleManifestData(string path)
        {
            // An empty table writes nothing and leaves any existing ManifestMap file as it is.
            if (manifestDatas.Count == 0)
                return;
            if (path[path.Length - 1] != Path.DirectorySeparatorChar) path += Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            FileInfo fi = new FileInfo(path + PathRule.ManifestMap);
            StreamWriter sw = fi.CreateText();
            string json = LitJson.JsonMapper.ToJson(manifestDatas.Values.ToList());
            sw.WriteLine(json);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 加载本地数据，解析本地数据中的ManifestData表(resVer资源用)
        /// </summary>
        public void RecoverManifestDataFromLocal()
        {
            string filePath = PathRule.ResPath + PathRule.ManifestMap;
            if (!File.Exists(filePath))
                return;
            // The table is cleared only when the file exists, but before the content is checked,
            // so an empty file leaves the table empty.
            manifestDatas.Clear();
            string mapString = File.ReadAllText(filePath);
            if (string.IsNullOrEmpty(mapString))
                return;
			List<ManifestData> list = Util.ToObject<List<ManifestData>>(mapString);
			list.ForEach(((ManifestData abData) =>
			{
				// A later entry with the same abName replaces an earlier one.
				manifestDatas[abData.abName] = abData;
			}));
        }

        /// <summary>
        /// 加载外网下载时获取到的数据，解析ManifestData表(resVer资源用)
        /// </summary>
        public void RecoverManifestDataFromTemp()
        {
            // Temp location is persistentDataPath + "Android/ManifestMap.ab", apart from the
            // ResPath copy.
            string filePath = PathRule.AppPersistentDataPath + PathRule.buildTarget + "/" + PathRule.ManifestMap;
            if (!File.Exists(filePath))
                return;
            manifestDatas.Clear();
            string mapString = File.ReadAllText(filePath);
            if (string.IsNullOrEmpty(mapString))
                return;
            List<ManifestData> list = Util.ToObject<List<ManifestData>>(mapString);
			list.ForEach(((ManifestData abData) =>
			{
				manifestDatas[abData.abName] = abData;
			}));
        }

        public void DeletemanifestDataFromTemp()
        {
            string filePath = PathRule.AppPersistentDataPath + PathRule.buildTarget + "/" + PathRule.ManifestMap;
            // File.Delete does nothing when the file itself is absent.
            File.Delete(filePath);
        }

        public ManifestData GetAssetBundleDataAtPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            // Tries the exact key, then with "/prefab/" swapped for "/update/". For example,
            // "prefabs/cards/prefab/a.prefab.ab" becomes "prefabs/cards/update/a.prefab.ab", the
            // reverse of LoadRes's fallback.
            if (manifestDatas.ContainsKey(path))
                return manifestDatas[path];
            string path1 = path.Replace("/prefab/", "/update/");
            if (manifestDatas.ContainsKey(path1))
                return manifestDatas[path1];
            return null;
        }
    }
}
