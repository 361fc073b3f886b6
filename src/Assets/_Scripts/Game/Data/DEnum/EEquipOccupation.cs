/*
 * Equipment occupation values start at 1, so the default 0 matches no member.
 */
using UnityEngine;
/// <summary>
/// 装备可使用职业
/// </summary>
public enum EEquipOccupation
{
    Saber = 1,
    Caster = 2,
    Archer = 3,
    Doctor = 4,
    Tank = 5,
    Monster = 6,
}
