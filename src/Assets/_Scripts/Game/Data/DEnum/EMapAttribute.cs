/// <summary>
/// None and Brownness share the value 0, so either name stands for the same value.
/// </summary>
public enum EMapAttribute
{
    None = 0,
    Brownness = 0,
    Barrier = 1,
    Gray  = 2, //灰色
    Green=3,
    Orange=4,
    Cyan=5,
    Yellow=6,
    Black=7,
    Purple=8,
    Red=9,
    LightGray=10, //浅灰色
    Blue = 11, //蓝色
}
