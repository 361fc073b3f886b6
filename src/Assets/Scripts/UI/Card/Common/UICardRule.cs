/*
 * An empty rule class, plus a message pairing an equip slot with a card.
 */
using UnityEngine;

public class UICardRule {

}

public class ChangeEquipMessage
{
    public EEquipSlot equipSlot;
    public CardVo Card;
}
