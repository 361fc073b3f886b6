/*
 * Hides every child of this object while the main camera's yaw is strictly between minRy and
 * maxRy, and shows them otherwise. Children are changed only when that state flips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 摄像机处于某角度 显示影藏GameObject
/// </summary>
public class HHideGoByCamera : MonoBehaviour
{

    //相机最小角度
    public float minRy = 0;
    //相机最大角度
    public float maxRy = 0;

    private Camera mainCamera;
    /// <summary>
    /// Null until the first evaluation, so the first Update with a camera always applies a state.
    /// </summary>
    private bool? lastState;

    void Start()
    {
        // The camera is looked up once by the MainCamera tag.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    void Update()
    {
        if (mainCamera)
        {
            bool activeState;
            Vector3 cameraRy = mainCamera.transform.eulerAngles;
            // With minRy 90 and maxRy 180, a yaw of 120 hides the children, while exactly 90 or
            // 180 shows them. With both left at 0, the children are never hidden.
            if (cameraRy.y > minRy && cameraRy.y < maxRy)
            {
                activeState = false;
            }
            else
            {
                activeState = true;
            }
            if (lastState != activeState)
            {
                lastState = activeState;
                ICollection<GameObject> childs = base.gameObject.GetAllChild();
                childs.ForEach((go) =>
                {
                    go.SetActive(activeState);
                });
            }
        }
    }
}
