/// <summary> 阵营 </summary>
public enum EActorCamp
{
    None = 0,
    Our = 1,
    Enemy = 2,
}
