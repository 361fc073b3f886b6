/*
 * Moves the camera rig toward focus points sent by battle messages. It also snaps the rig's yaw
 * between 45°, 135°, 225° and 315°, and shakes it. targetPos of zero means no focus; clicking
 * outside the UI clears it. A rotation request chooses nextAngle, and Update spins the rig at
 * 360°/s around the ground point at screen centre until it passes that angle.
 */
using System;
using UnityEngine;
using battle;

public class HWrapCameraPos : MonoBehaviour
{
	/// <summary>
	/// Slack in degrees, so a yaw already near a snap angle is treated as having reached it.
	/// </summary>
	private float difference = 10f;
	private bool canRotateNextAngle;
	private bool isNext;
	private float nextAngle;
	private Vector3 targetPos = Vector3.zero;

	private float radian;
	private float scaleDistance;
	private Vector2 oldTouchVector;
	private float oldTouchDistance;
	private Vector3 lastTargetPos;

	/// <summary>
	/// 是否正在震动
	/// </summary>
	protected bool isShaking;
	// Use this for initialization
	void Start()
	{
		try
		{
			MessageCenter.AddMessage<bool>(EMessage.Battle_Rotate_Next_Angle, RotateNextAngle);
			MessageCenter.AddMessage(EMessage.Battle_Shapk, Shake);//震动
			//镜头跟随攻击
			MessageCenter.AddMessage<Vector2, Vector2>(EMessage.Battle_Camera_Attack_Focus, ChangeTargetPos);
			MessageCenter.AddMessage<Vector2>(EMessage.Battle_Camera_Focus, ChangeTargetPos);
			MessageCenter.AddMessage<Vector3>(EMessage.Battle_Camera_Focus_Vector3, ChangeTargetPos);
			targetPos = mapInfo != null ? HBattleMapPositionUtil.GetPosition(mapInfo.width / 2, mapInfo.height / 2) : Vector3.zero;
			// Start at the 45° snap angle relative to the editor yaw.
			transform.eulerAngles += Vector3.up * 45f;
		}
		catch (Exception e)
		{
			OutLog.LogError(e.Message, e.StackTrace);
		}
	}

	// Update is called once per frame
	void Update()
	{
		MoveToTargetPos();

		if (Input.GetMouseButton(0) && !MyUICamera.instance.IsOverUI())
		{
			targetPos = Vector3.zero;
		}

		if (canRotateNextAngle && canRotate)
		{
			Vector3 originPoint = Vector3.zero;
			Ray ray = Camera.main.GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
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
			if (isNext)
			{
				// When wrapping from above 305° to 45°, keep spinning through 0° instead of
				// stopping at once.
				if (nextAngle == 45 && (transform.eulerAngles.y + difference > 315))
				{
				}
				else if (transform.eulerAngles.y > nextAngle)
				{
					canRotateNextAngle = false;
				}
				if (canRotateNextAngle)
				{
					transform.RotateAround(originPoint, Vector3.up, 360f * Time.deltaTime);
				}
			}
			else
			{
				if (nextAngle == 315 && transform.eulerAngles.y < (45f + difference))
				{
				}
				else if (transform.eulerAngles.y < nextAngle)
				{
					canRotateNextAngle = false;
				}

				if (canRotateNextAngle)
				{
					transform.RotateAround(originPoint, Vector3.down, 360f * Time.deltaTime);
				}
			}
			Debug.Log("相机旋转Y:" + transform.eulerAngles.y);
		}
	}

	/// <summary>
	/// 镜头移动
	/// </summary>
	void MoveToTargetPos()
	{
		// Casts the forward ray onto the horizontal plane at target height and eases that look
		// point toward the target. It then backs off along forward by the same distance, so pitch
		// and distance are kept.
		if (targetPos != Vector3.zero)
		{
			float delta = Time.deltaTime;
			Vector3 forward = transform.TransformDirection(Vector3.forward);//相机前方向量
			Ray ray = new Ray(transform.position, forward);
			Plane plane = new Plane(Vector3.up, targetPos);
			float distance = 5;
			if(plane.Raycast(ray, out distance))
			{
				lastTargetPos = ray.GetPoint(distance);
			}
			lastTargetPos = Vector3.Lerp(lastTargetPos, targetPos, delta * WorldRule.client_camera_lerp_speed);
			Vector3 pos = lastTargetPos - forward * distance;
			transform.position = pos;
		}
	}

	/// <summary>
	/// 转到下一个角度
	/// </summary>
	/// <param name="value"></param>
	void RotateNextAngle(bool value)
	{
		if (!canRotate)
		{
			return;
		}
		canRotateNextAngle = true;
		if (value)//是否顺时针
		{
			// Clockwise example: yaw 40 gives 50, which is not below 45 but is below 135, so the
			// next angle is 135.
			if (transform.eulerAngles.y + difference < 45)
			{
				nextAngle = 45;
			}
			else if (transform.eulerAngles.y + difference < 135)
			{
				nextAngle = 135;
			}
			else if (transform.eulerAngles.y + difference < 225)
			{
				nextAngle = 225;
			}
			else if (transform.eulerAngles.y + difference < 315)
			{
				nextAngle = 315;
			}
			else
			{
				nextAngle = 45;
			}
			isNext = true;
		}
		else
		{
			// Counter-clockwise example: yaw 140 is below 145, so the next angle is 45.
			if (transform.eulerAngles.y < 45 + difference)
			{
				nextAngle = 315;
			}
			else if (transform.eulerAngles.y < 135 + difference)
			{
				nextAngle = 45;
			}
			else if (transform.eulerAngles.y < 225 + difference)
			{
				nextAngle = 135;
			}
			else if (transform.eulerAngles.y < 315 + difference)
			{
				nextAngle = 225;
			}
			else
			{
				nextAngle = 315;
			}
			isNext = false;
		}
	}

	bool canRotate
	{
		get
		{
			return !HBattlePlotMgr.instance.isPlaying;
		}
	}

	void ChangeTargetPos(Vector2 attackVec, Vector2 targetVec)
    {
		// Focuses halfway between the two cells: (2,4) and (6,8) give (4,6).
		Vector2 vec = (targetVec - attackVec) / 2;
		ChangeTargetPos(attackVec + vec);
    }

	void ChangeTargetPos(Vector3 vector3)
    {
		targetPos = vector3 + Vector3.up * 0.5f;
	}

	void ChangeTargetPos(Vector2 vector2)
	{
		// Grid coordinates are truncated to int before conversion to a world position.
		Vector3 vector3 = HBattleMapPositionUtil.GetPosition((int)vector2.x, (int)vector2.y);
		ChangeTargetPos(vector3);
	}

	/// <summary>
	/// 相机震动
	/// </summary>
	void Shake()
    {
		// The flag blocks overlapping shakes for the 1000 ms timer that matches the 1 s shake.
		if (isShaking) return;
		iTween.ShakePosition(this.gameObject, iTween.Hash("x", 0.3f, "time", 1f));
		isShaking = true;
		TimerBaseManager<TimerManager>.instance.DoOnce(1000, () => isShaking = false);
	}

	private HBattleMapInfo mapInfo
	{
		get
		{
			return PureSingleton<HBattleDataMgr>.instance.mapInfo;
		}
	}
}
