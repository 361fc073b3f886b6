using UnityEngine;
/// <summary>
/// 概率类型
/// </summary>
public enum EProbabilityType
{
    /// <summary>
    /// 通过权重计算
    /// </summary>
    Weight = 0,
    /// <summary>
    /// 通过数值概率计算
    /// </summary>
    Probability = 1,
}
