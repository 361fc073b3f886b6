/// <summary> 寻路格子类型 </summary>
public enum NodeType
{
    Empty = 0,
    Normal = Empty, //无人的可走格子
    Barrier = 1,
    Charactor = 2,
    Friend = 3,
    Enemy = 4,
}
