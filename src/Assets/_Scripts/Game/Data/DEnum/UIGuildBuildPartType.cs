/// <summary> 公会建筑 </summary>
public enum UIGuildBuildPartType
{
    Temple,
    worldTree,
    Smelting,
}
