using UnityEngine;
using GameData;

public class UICardRule {

}

public class ChangeEquipMessage
{
    public EEquipSlot equipSlot;
    public CardVo Card;
}
