/*
 * Maps an ordered pair of elements to a restraint type when the first element restrains the
 * second: Water over Fire, Fire over Wood, Wood over Thunder, Thunder over Water, and Light and
 * Dark over each other.
 */
using UnityEngine;

public class HActorElementUtil
{

    public static EElementRestrainType GetRestrainType(EElementType a, EElementType b)
    {
        // Order matters: (Water, Fire) gives Water_Fire but (Fire, Water) falls through to None.
        if (a == EElementType.Water && b == EElementType.Fire)
            return EElementRestrainType.Water_Fire;
        if (a == EElementType.Fire && b == EElementType.Wood)
            return EElementRestrainType.Fire_Wood;
        if (a == EElementType.Wood && b == EElementType.Thunder)
            return EElementRestrainType.Wood_Thunder;
        if (a == EElementType.Thunder && b == EElementType.Water)
            return EElementRestrainType.Thunder_Water;
        if (a == EElementType.Light && b == EElementType.Dark)
            return EElementRestrainType.Light_Dark;
        if (a == EElementType.Dark && b == EElementType.Light)
            return EElementRestrainType.Dark_Light;

        return EElementRestrainType.None;
    }
}
