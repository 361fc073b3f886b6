/// <summary> 剧情改变的基础数值 </summary>
public enum EPlotBaseValue
{
    改变HP = 0,
    改变MP = 1,
    改变怒气 = 2,
}
