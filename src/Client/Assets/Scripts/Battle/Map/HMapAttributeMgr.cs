/*
 * Turns map attributes and element pairings into battle numbers read from WorldRule: a
 * movement-cost factor for each map attribute and a signed element restraint ratio for an attacker
 * and target pair. Neither method keeps state of its own, so they can be called in any order.
 */
using System;

namespace battle
{
public class HMapAttributeMgr : PureSingleton<HMapAttributeMgr>
{

    public HMapAttributeMgr()
    {
    }

    /// <summary>
    /// 获取地图消耗加成
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float GetConsumeMovement(EMapAttribute type)
    {
        // The enum's integer value indexes the configured list directly, so the list order must
        // match the EMapAttribute declaration order. An attribute past the end of the list falls
        // back to a neutral factor of 1.
        int enumIndex = (int)type;
        if (WorldRule.battle_attribute_movements.Count > enumIndex)
        {
            return WorldRule.battle_attribute_movements[enumIndex];
        }
        return 1;
    }

    /// <summary>
    /// Returns +ratio when the attacker restrains the target, -ratio when the target restrains the
    /// attacker, and 0 for any other pair, including an element against itself. The cycle is Water
    /// over Fire over Wood over Thunder over Water. For example, Fire attacking Wood gives +ratio,
    /// while Wood attacking Fire gives -ratio.
    /// </summary>
    public float GetElementAttition(EElementType attackType, EElementType targetType)
    {
        //水克火
        if (attackType == EElementType.Water && targetType == EElementType.Fire)
        {
            return WorldRule.battle_element_restrain_ratio;
        }

        if (attackType == EElementType.Fire && targetType == EElementType.Water)
        {
            return -WorldRule.battle_element_restrain_ratio;
        }
        //火克木
        if (attackType == EElementType.Fire && targetType == EElementType.Wood)
        {
            return WorldRule.battle_element_restrain_ratio;
        }

        if (attackType == EElementType.Wood && targetType == EElementType.Fire)
        {
            return -WorldRule.battle_element_restrain_ratio;
        }

        //木 克雷
        if (attackType == EElementType.Wood && targetType == EElementType.Thunder)
        {
            return WorldRule.battle_element_restrain_ratio;
        }
        if (attackType == EElementType.Thunder && targetType == EElementType.Wood)
        {
            return -WorldRule.battle_element_restrain_ratio;
        }



        //雷克水
        if (attackType == EElementType.Thunder && targetType == EElementType.Water)
        {
            return WorldRule.battle_element_restrain_ratio;
        }
        if (attackType == EElementType.Water && targetType == EElementType.Thunder)
        {
            return -WorldRule.battle_element_restrain_ratio;
        }


        //光暗互克
        if (attackType == EElementType.Light && targetType == EElementType.Dark
            || attackType == EElementType.Dark && targetType == EElementType.Light)
        {
            // Light and Dark restrain each other, so either direction gets the positive ratio and
            // neither direction can get the negative one.
            return WorldRule.battle_element_restrain_ratio;
        }

        return 0;
    }

    /// <summary>
    /// Each attribute named in the switch yields 1. Brownness returns at once, and the others break
    /// out of the switch and reach the final return. A value not named in the switch throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public int GetElementByBuffId(EMapAttribute type)
    {
        switch (type)
        {
            case EMapAttribute.Brownness:
                return 1;
            case EMapAttribute.Barrier:
                break;
            case EMapAttribute.Gray:
                break;
            case EMapAttribute.Green:
                break;
            case EMapAttribute.Orange:
                break;
            case EMapAttribute.Cyan:
                break;
            case EMapAttribute.Yellow:
                break;
            case EMapAttribute.Black:
                break;
            case EMapAttribute.Purple:
                break;
            case EMapAttribute.Red:
                break;
            case EMapAttribute.LightGray:
                break;
            case EMapAttribute.Blue:
                break;
            default:
                throw new ArgumentOutOfRangeException("type", type, null);
        }
        return 1;

    }
}
}
