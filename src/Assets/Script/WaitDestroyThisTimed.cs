/*
 * Hides its children on Awake and shows them once waitTime has passed, while the inherited Start
 * still destroys the whole object after _time.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaitDestroyThisTimed : DestroyThisTimed {
	List<Transform> childObject;
	public float waitTime;
	public GameObject[] board;
	void Awake () {
		childObject = new List<Transform>();
		for(int i = 0; i < transform.childCount; i++)
		{
			childObject.Add (transform.GetChild(i));
			childObject[i].gameObject.SetActive(false);
		}
	}
	float timer = 0;
	void Update ()
	{
		timer += Time.deltaTime;
		// Runs every frame after waitTime; the null check skips children destroyed meanwhile.
		if (timer >= waitTime) {
			for(int i = 0; i < childObject.Count; i++)
				if(childObject[i]!=null) childObject[i].gameObject.SetActive(true);
		}
	}
}
