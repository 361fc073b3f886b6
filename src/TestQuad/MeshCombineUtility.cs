/*
 * Reparents each part under root, then static-batches root's hierarchy, after which those parts
 * should not be moved individually.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 把方块合到一个根节点下并合批
/// </summary>
public static class MeshCombineUtility
{
	public static void CombineMesh(GameObject root, List<GameObject> parts)
	{
		parts.ForEach(go => go.transform.parent = root.transform);
		StaticBatchingUtility.Combine(root);
	}
}
