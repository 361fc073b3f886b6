/// <summary> 角色头顶标记 </summary>
public enum EActorTopFlag
{
    Kill,
    Protected,
    Boss,
}
