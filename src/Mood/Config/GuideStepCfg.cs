/*
 * Holds one guide step row and turns its position and offset text into vectors during Init. Text
 * translates the guide text on every read. Before Init runs, both vectors keep their default of
 * zero.
 */
using System;
using UnityEngine;


public class GuideStepCfg : ICfg
{
    /// <summary>
    /// 步骤ID
    /// </summary>
    public int id;

    /// <summary>
    /// 引导文字
    /// </summary>
    public string text;

    /// <summary>
    /// 背景alpha
    /// </summary>
    public int Alpha;

    /// <summary>
    /// 延迟点击
    /// </summary>
    public int delayClick;

    /// <summary>
    /// 触发进度变化
    /// </summary>
    public int triggerCourse;

    /// <summary>
    /// 目标对象
    /// </summary>
    public string targetObject;

    /// <summary>
    /// 触发延迟
    /// </summary>
    public int delayTime;

    /// <summary>
    /// 对象锚点|提示框偏移
    /// </summary>
    public string position;

    /// <summary>
    /// 提示框位置偏移
    /// </summary>
    public string offset;


    public PositionType positionType;

    public Vector2 positionVec;

    public Vector3 offsetVec;

    public string Text
    {
        get { return Language.text(text); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // A null or empty position falls back to (1,1) and is not parsed.
        if(String.IsNullOrEmpty(position))
        {
            positionVec = Vector2.one;
        }
        else
        {
            // The text holds comma-separated x and y values and is parsed with the invariant
            // culture, so "0.5,1" reads as 0.5 and 1 whatever the device locale. Any values after
            // the second are ignored. A single value or a non-number throws.
            string[] temp = position.Split(',');
            positionVec.x = float.Parse(temp[0], System.Globalization.CultureInfo.InvariantCulture);
            positionVec.y = float.Parse(temp[1], System.Globalization.CultureInfo.InvariantCulture);
        }
        if(String.IsNullOrEmpty(offset))
        {
            offsetVec = Vector3.zero;
        }
        else
        {
            // Uses the same format as position, but z is forced to 0, so "10,-20" gives
            // (10,-20,0). An empty offset gives the zero vector.
            string[] temp = offset.Split(',');
            offsetVec.x = float.Parse(temp[0], System.Globalization.CultureInfo.InvariantCulture);
            offsetVec.y = float.Parse(temp[1], System.Globalization.CultureInfo.InvariantCulture);
            offsetVec.z = 0;
        }
    }
}
