/*
 * Turns a left-button click on the battle map into an action for the current actor. Update ignores
 * input over UI, records the press position and, on release, counts it as a click only if the
 * pointer moved less than WorldRule.client_touch_valid_length. OnTouch raycasts from the main
 * camera up to 1000 units and converts the hit point to 1-based grid coordinates. If the cell lies
 * inside the map, it executes the current actor's current action on that cell.
 */
using System;
using UnityEngine;

namespace battle
{
    public class HBattleMapMouse : MonoBehaviour
    {
        private Vector2 touchStartPosition; 

        #region 鼠标点击事件监听

        // Update is called once per frame
        void Update()
        {
            if (MyUICamera.instance.IsOverUI() == true)
                return;
            if (Input.GetMouseButtonDown(0))
            {
                // 记录下按下的坐标
                touchStartPosition = Input.mousePosition;

              
            }
            if (Input.GetMouseButtonUp(0))                              //鼠标已经弹起了
            { 
                // A press that moved by the threshold or more, such as a camera drag, is not
                // treated as a click.
                if ((touchStartPosition - new Vector2(Input.mousePosition.x, Input.mousePosition.y)).magnitude < WorldRule.client_touch_valid_length)
                {
                    try
                    {
                        OnTouch(Input.mousePosition);     // 点击
                    }
                    catch (Exception e)
                    {
                        OutLog.LogError(e.Message , e.StackTrace);
                    }
                }
            }
        }

        /**触屏*/
        private void OnTouch(Vector2 position)
        {
            Ray ray = Camera.main.ScreenPointToRay(position);

            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000))
            {
                // Truncating and adding 1 turns world position into a 1-based cell: a hit at x 2.7
                // lands in cell 3.
                int touch_x = (int)hit.point.x + 1;
                int touch_z = (int)hit.point.z + 1;
                if (mapInfo == null || mapInfo.IsValidCoord(touch_x, touch_z) == false)
                    return;

                // With no current actor, a valid click does nothing.
                if (curActorInfo != null)
                {
                    PureSingleton<HActorActionMgr>.instance.ExecuteAction(curActorInfo.curAction, new Vector2(touch_x, touch_z));
                }
            }
        }
        #endregion
        #region 属性
        public static HBattleActorInfo curActorInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.curActorInfo; }
        }
        private HBattleMapInfo mapInfo
        {
            get { return PureSingleton<HBattleDataMgr>.instance.mapInfo; }
        }
        #endregion
    }
}
