/// <summary>
/// 公会 模块类型
/// </summary>
public enum GuildModule
{
    /// <summary>
    /// Boss is set to 1, so Temple, WorldTree and Smelt follow as 2, 3 and 4.
    /// </summary>
    Boss = 1,   //boss战
    Temple,     //庙宇
    WorldTree,  //世界树
    Smelt   //熔炼
}
