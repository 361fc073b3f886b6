/// <summary> 合体攻击中的身份 </summary>
public enum EMergeActor
{
    Sponsor = 1,
    Merge = 2,
}
