using UnityEngine;

/// <summary>
/// 元素类型
/// </summary>
public enum EElementType
{
    /// <summary>
    /// None is 0 and the rest count up from it, so Water to Light are 1 to 6, the same as in
    /// ElementType. Add new members only at the end.
    /// </summary>
    None,
    //水
    Water,
    //火
    Fire,
    //木
    Wood,
    //电
    Thunder,
    //暗
    Dark,
    //光
    Light,
}
