using UnityEngine;

public class DestroyThisTimed : MonoBehaviour {

	public float _time = 5;
	
	void Start () {
		Destroy(this.gameObject,_time);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public float time
	{
		get{return _time;}
		set{ 
			_time = value;
			// This adds a second timer and does not cancel the destroy already scheduled in Start.
			Destroy(this.gameObject,_time);
		}
	}
}
