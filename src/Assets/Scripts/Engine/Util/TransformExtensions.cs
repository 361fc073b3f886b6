using UnityEngine;

public static class TransformExtensions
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
        Vector3 position = transform.root.InverseTransformPoint(transform.position);
        return new Vector2(position.x, position.y);
    }
}
