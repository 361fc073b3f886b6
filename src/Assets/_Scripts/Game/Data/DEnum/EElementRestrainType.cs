/// <summary> 元素克制 </summary>
public enum EElementRestrainType
{
    None = 0,
    /// <summary>
    /// The four element pairs chain into a cycle back to Water.
    /// </summary>
    Water_Fire = 1,
    Fire_Wood = 2,
    Wood_Thunder = 3,
    Thunder_Water = 4,
    Light_Dark = 5,
    Dark_Light = 6,
}
