/// <summary> 商店分页，即 Btn_X 的序号 </summary>
public enum UIShopTap
{
    Common = 0,
    Tactics = 1,
    Train = 2,
    Guild = 3,
    Food = 4,
    Friend = 5,
}
