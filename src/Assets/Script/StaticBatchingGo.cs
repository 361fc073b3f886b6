/*
 * Combines this object's static child meshes into batches on Awake.
 */
using UnityEngine;

public class StaticBatchingGo : MonoBehaviour {

	void Awake () 
	{
		StaticBatchingUtility.Combine(gameObject);
	}
}
