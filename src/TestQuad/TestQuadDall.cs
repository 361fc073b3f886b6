/*
 * Spawns 50 blue copies of a loaded quad prefab as children, then passes them to
 * MeshCombineUtility to merge into this object.
 */
using UnityEngine;
using System.Collections.Generic;
public class TestQuadDall : MonoBehaviour {
	GameObject quadPrefab;
	void Start () 
	{
		if (quadPrefab == null) {
			quadPrefab = HBattleResCache.LoadUIPrefab("UI_Battle/Sceen_Element/Quad");
		}
		List<GameObject> allQuads = new List<GameObject> ();
		for(int i=0;i<50;i++)
		{
			GameObject go = GameObject.Instantiate(quadPrefab) as GameObject;
			go.transform.parent=
			transform;
			// Spacing is one unit in x and z, e.g. i = 3 sits at (3,0,3).
			go.transform.localPosition = new Vector3(1,0,1)*i;
			go.GetComponent<Renderer>().material.color = Color.blue;
			allQuads.Add (go);
		}
		MeshCombineUtility.CombineMesh (gameObject, allQuads);
	}
}
