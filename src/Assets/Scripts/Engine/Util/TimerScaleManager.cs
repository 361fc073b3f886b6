/*
 * Reports elapsed time as real ms times Time.timeScale, so a timeScale of 0 yields 0.
 */
using UnityEngine;

/// <summary>
/// 按游戏时间（受Time.timeScale缩放）推进的定时器
/// </summary>
public class TimerScaleManager : TimerBaseManager<TimerScaleManager>
{
    protected override double PassedTime(double realMs)
    {
        return realMs * Time.timeScale;
    }
}
