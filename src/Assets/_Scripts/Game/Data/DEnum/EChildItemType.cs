/// <summary> 物品子类型 </summary>
public enum EChildItemType
{
    CardEXP = 1,
    Drawing = 2,
    HPPotion = 3,
    MPPotion = 4,
    PowerPotion = 5,
    RevivePotion = 6,
    BuffPotion = 7,
    BeSell = 8,
    Food_RawMaterial = 9,
    Food_Ingredients = 10,
    Food_Eatables = 11,
    /// <summary>
    /// Shares 3 with HPPotion, and Food_Brand_WangZhe shares 7 with BuffPotion; casts cannot tell
    /// them apart.
    /// </summary>
    Food_Brand = 3,
    Food_Brand_WangZhe = 7,
}
