/*
 * Extension shortcuts on Transform and GameObject: destroying children through GameObjectUtil,
 * reading a position in the hierarchy root's space, and listing first-level children.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UnityExtensions
{
    public static void DestroyChildren(this Transform transform)
    {
        GameObjectUtil.DestroyChildren(transform);
    }

    /// <summary>
    /// 在UI根节点坐标系中的位置
    /// </summary>
    public static Vector2 UIPosition(this Transform transform)
    {
        // InverseTransformPoint also undoes the root's rotation and scale, so the result is in
        // root-local units; z is dropped.
        Vector3 position = transform.root.InverseTransformPoint(transform.position);
        return new Vector2(position.x, position.y);
    }

    /// <summary>
    /// 直接子物体
    /// </summary>
    public static List<GameObject> GetAllChild(this GameObject go)
    {
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in go.transform)
        {
            children.Add(child.gameObject);
        }
        return children;
    }
}
