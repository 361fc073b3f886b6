/*
 * Extension and static helpers for finding children by Transform path, instantiating prefabs under
 * a parent, destroying objects and setting active state. Every path lookup goes through
 * Transform.Find, so paths are relative to the given object, and a miss gives null instead of
 * throwing. AddChild builds on AddChild2 and then resets the local transform. AddUIChild builds on
 * AddChild, using a prefab loaded through AssetMgr.
 */
using System.Collections.Generic;
using NGUI.Utility;
using UIFramework;
using UnityEngine;

/// <summary>
/// 查找子节点、添加与删除子物体
/// </summary>
public static class GameObjectUtil
{
    public static GameObject FindChild(this GameObject go, string path)
    {
        return FindChildGO(go.transform, path);
    }

    public static GameObject FindChildGO(this Transform transform, string path)
    {
        Transform child = transform.Find(path);
        // The null check lets a missing child return null rather than throw when reading
        // gameObject.
        return child == null ? null : child.gameObject;
    }

    public static Transform FindChildTrans(this GameObject go, string path)
    {
        return go.transform.Find(path);
    }

    public static T FindChildComponent<T>(this Transform transform, string path) where T : Component
    {
        Transform child = transform.Find(path);
        return child == null ? null : child.GetComponent<T>();
    }

    public static T FindChildComponent<T>(this GameObject go, string path) where T : Component
    {
        return FindChildComponent<T>(go.transform, path);
    }

    /// <summary>
    /// 实例化到 parent 下，位置、旋转、缩放归一，层与 parent 相同
    /// </summary>
    public static GameObject AddChild(this GameObject parent, GameObject prefab)
    {
        // Instantiate with a parent keeps the prefab's saved local values, so they are overwritten
        // here; a prefab saved at (100,0,0) ends up at (0,0,0) under parent.
        GameObject go = AddChild2(parent, prefab);
        Transform t = go.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        // Only the root takes the parent's layer, and its children keep the prefab's layers,
        // unlike UIUtility.AddChildToTarget, which recurses.
        go.layer = parent.layer;
        return go;
    }

    /// <summary>
    /// 实例化到 parent 下，保留预制件自身的位置、旋转、缩放（特效、模型）
    /// </summary>
    public static GameObject AddChild2(GameObject parent, GameObject prefab)
    {
        return (GameObject)Object.Instantiate(prefab, parent.transform);
    }

    public static GameObject AddUIChild(GameObject parent, string uiPrefabPath)
    {
        return AddChild(parent, AssetMgr.LoadUIPrefab(uiPrefabPath));
    }

    public static void AddChild(this Transform parent, UIBasePanel panel)
    {
        UIUtility.AddChildToTarget(parent, panel.transform);
    }

    public static void Destroy(GameObject go)
    {
        if (go != null)
            Object.Destroy(go);
    }

    public static void Destroy(Component component)
    {
        if (component != null)
            Object.Destroy(component.gameObject);
    }

    /// <summary>
    /// 删除全部子物体；immediate 时立即删除（随后重排的 Grid 不会再算上它们）
    /// </summary>
    public static void DestroyChildren(GameObject go, bool immediate = false)
    {
        DestroyChildren(go.transform, immediate);
    }

    public static void DestroyChildren(Transform transform, bool immediate = false)
    {
        // Walking from the last index down keeps the remaining indices valid when DestroyImmediate
        // removes a child at once. With the deferred Destroy the children stay until the end of
        // the frame.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (immediate)
                Object.DestroyImmediate(child);
            else
                Object.Destroy(child);
        }
    }

    public static void SetActive(GameObject go, bool active)
    {
        // A null object is ignored, and SetActive is only called when the state actually changes.
        if (go != null && go.activeSelf != active)
            go.SetActive(active);
    }

    public static void SetActive(Component component, bool active)
    {
        if (component != null)
            SetActive(component.gameObject, active);
    }

    public static bool IsNullOrEmpty(Object obj)
    {
        // Unity's overloaded == makes this true for destroyed objects as well as null references.
        return obj == null;
    }

    public static List<GameObject> ToGameObject<T>(List<T> list) where T : Component
    {
        return list.ConvertAll(item => item.gameObject);
    }
}
