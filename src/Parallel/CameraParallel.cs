/*
 * On start, turns this object toward the point at the main camera's viewport centre: the first
 * physics hit within 1000 units, else a fixed plane, else the origin.
 */
using UnityEngine;

public class CameraParallel : MonoBehaviour {
	void Update () {

	}
	void Start()
	{
		Vector3 target = new Vector3();
		Ray ray = Camera.main.GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
		RaycastHit hitInfo;
		if(Physics.Raycast(ray,out hitInfo,1000f))
		{
			target = hitInfo.point;
		}else{
			Plane plane = new Plane(new Vector3(5,0,2), new Vector3(1,0,8));
			float dis;
			if(plane.Raycast(ray,out dis))
			{
				target = ray.GetPoint(dis);
			}
		}
		transform.LookAt(target);

	}
}
