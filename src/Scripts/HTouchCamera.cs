/*
 * Drives the battle camera from touch input and zoom messages. The camera sits on a pitched arm
 * behind its parent: one finger pans the parent across the map, and two fingers rotate the parent
 * around the ground point at screen centre and pinch the arm length. A message sets a persistent
 * zoom-in or zoom-out state that moves the camera every frame until the state changes. The
 * oldTouchPositions slots remember the previous frame's fingers, so each gesture works from
 * frame-to-frame deltas. All gestures stop while a battle plot plays.
 */
using System;
using UnityEngine;
using battle;

public class HTouchCamera : MonoBehaviour
{
	private Vector2 oldTouchPositions_win = Vector2.zero;
	private float scaleDistance;
	private float radian;
	private int defaultAngle = 40;
	private Vector2 oldTouchVector;
	private float oldTouchDistance;
	/// <summary>
	/// Slot 1 being non-null marks a two-finger gesture in progress; both null means no gesture.
	/// </summary>
	private Vector2?[] oldTouchPositions = new Vector2?[2];
	private float middleValue;
	/// <summary>
	/// Stays at the last value received from the message until another message replaces it.
	/// </summary>
	private EBigCamera bigCameraState = EBigCamera.None;

	void Start()
	{
		try
		{
			MessageCenter.AddMessage<EBigCamera>(EMessage.Battle_Big_Camera, param => bigCameraState = param);
			radian = Mathf.Deg2Rad * defaultAngle;
			transform.localRotation = Quaternion.Euler(defaultAngle, transform.eulerAngles.y, transform.eulerAngles.z);
			// Starts halfway between the zoom limits, or fully out for union boss battles;
			// tan(40°)≈0.839, so an arm length of 20 puts the camera about 16.8 units up.
			middleValue = (WorldRule.client_camera_scale_min + WorldRule.client_camera_scale_max) / 2f;
			if (HBattleDataMgr.instance.mapInfo != null && HBattleDataMgr.instance.mapInfo.battleType == EBattleType.UnionBoss) middleValue = WorldRule.client_camera_scale_max;
			// Height = |z|·tan(pitch) keeps the 40° view ray aimed at the parent's origin, and
			// every zoom path below preserves this.
			transform.localPosition = new Vector3(0, middleValue * Mathf.Tan(radian), -middleValue);
			transform.GetComponent<Camera>().fieldOfView = 15;
		}
		catch (Exception e)
		{
			OutLog.LogError(e.Message, e.StackTrace);
		}
	}

	void Update()
	{
		if(bigCameraState != EBigCamera.None)
		{
			if(bigCameraState == EBigCamera.ZoomIn)
			{
				Vector3 pos = Vector3.one;
				// z is negative, so adding a positive step moves the camera closer; the clamp
				// keeps the arm between the configured min and max.
				float scaleDistance = Time.deltaTime * 1500 * WorldRule.client_touch_scale_factor;
				pos *= scaleDistance;
				pos.x = 0;
				pos.z = Mathf.Clamp(transform.localPosition.z + pos.z, -WorldRule.client_camera_scale_max,
					 -WorldRule.client_camera_scale_min);
				pos.y = Mathf.Abs(pos.z) * Mathf.Tan(radian);
				transform.localPosition = pos;
			}
			else if(bigCameraState == EBigCamera.ZoomOut)
			{
				Vector3 pos = Vector3.one;
				float scaleDistance = Time.deltaTime * 800 * WorldRule.client_touch_scale_factor;
				pos *= scaleDistance;
				pos.x = 0;
				// Zooming out stops at middleValue rather than the maximum distance.
				pos.z = Mathf.Clamp(transform.localPosition.z - pos.z, -middleValue,
					 -WorldRule.client_camera_scale_min);
				pos.y = Mathf.Abs(pos.z) * Mathf.Tan(radian);
				transform.localPosition = pos;
			}
		}

		if (Input.touchCount == 0)
		{
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		}
		else if (Input.touchCount == 1 && !MyUICamera.instance.IsOverUI())
		{
			// A fresh touch, or a drop from two fingers to one, only re-anchors so the view does
			// not jump.
			if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
			}
			else
			{
				Vector2 screenTouchPos = Input.GetTouch(0).position;
				if (canMove)
				{
					// Scales the pixel delta by world units per pixel; y is stretched 2.5× because
					// the pitched view foreshortens depth.
					float screenFactor = GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight;
					Vector2? vec = oldTouchPositions[0] - screenTouchPos;
					vec = vec * screenFactor * 1;
					Vector2 dis = vec.Value;
					dis.y = dis.y*2.5f;
					Vector3 move = transform.TransformDirection(dis);
					// Flattening y keeps the parent on its horizontal plane; the wrap then clamps
					// it to the map rectangle.
					move.y = 0;
					transform.parent.position += move;
					WrapCameraPos();
				}
				oldTouchPositions[0] = screenTouchPos;
			}
		}
		else if (Input.touchCount == 2 && !MyUICamera.instance.IsOverUI())
		{
			if (oldTouchPositions[1] == null)
			{
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
				oldTouchDistance = oldTouchVector.magnitude;
			}
			else
			{
				Vector2[] newTouchPositions = { Input.GetTouch(0).position, Input.GetTouch(1).position };
				Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
				float newTouchDistance = newTouchVector.magnitude;
				

				//旋转相机视角
				if (canRotate)
				{
					// The 2D cross product over both lengths is the sine of the angle the finger
					// pair turned, clamped so Asin never gets NaN from rounding.
					float cosValue = (oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance;
					float angle = Mathf.Asin(Mathf.Clamp(cosValue, -1, 1)) / Mathf.Deg2Rad * WorldRule.client_touch_rotate_factor;
					Vector3 originPoint = Vector3.zero;
					// The pivot is the physics hit at screen centre within 1000 units, else the
					// y=0 ground plane, else the world origin.
					Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit, 1000))
					{
						originPoint = hit.point;
					}
					else
					{
						Plane plane = new Plane(Vector3.up, Vector3.zero);
						float distance;
						if (plane.Raycast(ray, out distance))
						{
							originPoint = ray.GetPoint(distance);
						}
					}
					transform.parent.RotateAround(originPoint, Vector3.up, -angle);
				}

				//缩放
				if (canScale)
				{
					// Spreading the fingers gives a positive value and moves the camera closer.
					float scaleDistance = (newTouchDistance - oldTouchDistance) * WorldRule.client_touch_scale_factor;
					Vector3 pos = Vector3.one;
					pos *= scaleDistance;
					pos.x = 0;
					OutLog.Log(string.Format("newTouchDistance:{0},oldTouchDistance:{1},scale:{2},pos:{3}", newTouchDistance, oldTouchDistance, scaleDistance, pos));
					pos.z = Mathf.Clamp(transform.localPosition.z + pos.z, -WorldRule.client_camera_scale_max, -WorldRule.client_camera_scale_min);
					pos.y = Mathf.Abs(pos.z) * Mathf.Tan(radian);
					transform.localPosition = pos;
				}

				// Storing the new pair makes the next frame measure only its own change.
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				oldTouchVector = newTouchVector;
				oldTouchDistance = newTouchDistance;
			}
		}
	}

	bool canMove
	{
		get
		{
			return !HBattlePlotMgr.instance.isPlaying;
		}
	}

	bool canScale
	{
		get
		{
			return !HBattlePlotMgr.instance.isPlaying;
		}
	}

	bool canRotate
	{
		get
		{
			return !HBattlePlotMgr.instance.isPlaying;
		}
	}

	/// <summary>
	/// 长按限制移动范围
	/// </summary>
	void WrapCameraPos()
	{
		// Does nothing without map data; the parent's height is kept as it is.
		if (mapInfo == null) return;
		Vector3 tmpPos = new Vector3();
		tmpPos.y = transform.parent.position.y;
		tmpPos.x = Mathf.Clamp(transform.parent.position.x, 0, mapInfo.width);
		tmpPos.z = Mathf.Clamp(transform.parent.position.z, 0, mapInfo.height);
		transform.parent.position = tmpPos;
	}

	HBattleMapInfo mapInfo
	{
		get
		{
			return HBattleDataMgr.instance.mapInfo;
		}
	}

	public enum EBigCamera
	{
		None,
		ZoomIn,
		ZoomOut,
	}
}
