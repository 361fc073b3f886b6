using UnityEngine;

public enum GuildPosition
{
    /// <summary>
    /// Rank rises with the value, from MEMENBER 0 through ELDERS 1 to PRESIDENT 2.
    /// </summary>
    MEMENBER = 0, // 成员
    ELDERS = 1,  // 长老
    PRESIDENT = 2, // 会长
}
