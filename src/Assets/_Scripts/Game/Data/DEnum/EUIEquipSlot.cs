/*
 * UI equipment slots, numbered 0 to 3 in the same order as EEquipSlot.
 */
using UnityEngine;

public enum EUIEquipSlot
{
    Weapon = 0,
    Helmet = 1,
    Clothing = 2,
    Shoe = 3
}
