/*
 * Holds a second set of bundle caches, a controlled and an uncontrolled dictionary plus an LRU
 * queue. Its one method, called through AssetMgr.ReleaseAllAssetBundle, empties all three. It does
 * not touch AssetBundleLoad.CacheAb.
 */
namespace GameFramework
{
    using System.Collections.Generic;

    public class AssetBundleMemManager
    {
        #region Field
        const int LRU_QUEUE_SIZE_MAX = 10;
        DbLinkedList<AssetBundleData> m_LRUQueue = new DbLinkedList<AssetBundleData>();

        Dictionary<string, UnityEngine.AssetBundle> m_AssetBundleCache = new Dictionary<string, UnityEngine.AssetBundle>();
        Dictionary<string, UnityEngine.AssetBundle> m_UnControlAssetBundleCache = new Dictionary<string, UnityEngine.AssetBundle>();
        #endregion

        #region Method
        /// <summary>
        /// 清理ab资源内存
        /// </summary>
        public void RemoveAllAssetBundle()
        {
            m_LRUQueue.Clear();
            // Unload(false) frees bundle data but keeps assets already loaded from it. The
            // dictionaries are cleared afterwards so no unloaded bundle stays referenced.
            m_AssetBundleCache.Values.ForEach(assetBundle => { assetBundle.Unload(false); });
            m_UnControlAssetBundleCache.Values.ForEach(assetBundle => { assetBundle.Unload(false); });
            m_AssetBundleCache.Clear();
            m_UnControlAssetBundleCache.Clear();
        }
        #endregion
    }
}
