/// <summary> 角色类型 </summary>
public enum EActorType
{
    Card = 1,
    Role = Card, //主角即我方卡牌
    FriendNpc = 2,
    Monster = 3,
}
