/// <summary> 地形对元素的增减益 </summary>
public enum EBeneficialState
{
    None = 0,
    Normal = None,
    BUFF = 1,
    Beneficial = BUFF,
    DeBUFF = 2,
}
