/// <summary> 物品数量界面的用途 </summary>
public enum SendType
{
    Sell,
    Use,
}
