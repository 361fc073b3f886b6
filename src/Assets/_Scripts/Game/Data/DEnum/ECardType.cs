/// <summary> 卡牌类型 </summary>
public enum ECardType
{
    Common = 0,
    Evolution = 1,
}
