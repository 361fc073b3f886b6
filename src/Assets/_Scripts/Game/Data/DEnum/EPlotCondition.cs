/// <summary> 剧情触发时机，剧情文件名 关卡_时机 </summary>
public enum EPlotCondition
{
    MapLoad = 1,
    SecondStart = 2,
    Win = 3,
}
