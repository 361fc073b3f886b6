/// <summary> 格子颜色，对应 Quad 预设下的 Quad_X </summary>
public enum EQuadType
{
    Blue,
    Red,
    Purple,
    Yellow,
}
