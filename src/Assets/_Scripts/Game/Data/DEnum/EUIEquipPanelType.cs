/*
 * Two equipment panel modes; implicit numbering makes Upgrade 0 and Decompose 1.
 */
using UnityEngine;

public enum EUIEquipPanelType
{
    Upgrade,
    Decompose
}
