/// <summary> 角色配置来源 </summary>
public enum EConfigSource
{
    Card = 1,
    Monster = 2,
}
