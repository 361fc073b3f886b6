using UnityEngine;

/// <summary>
/// 装备属性类型
/// </summary>
public enum EEquipAttribute
{
    /// <summary>
    /// Values are implicit: None is 0, HP is 1 and Speed is 12 (Critical is 8). Inserting a member
    /// shifts every value after it.
    /// </summary>
    None,
    HP,             //HPLimit
    MP,             //MP
    Patk,           //PAtk
    Matk,           //MAtk
    Pdef,           //PDef
    Mdef,           //MDef
    Hit,            //命中值
    Eva,            //闪避
    Critical,       //突击
    ResistCritical, //免疫暴击
    Movement,        //移动力
    Speed,           //速度
}
