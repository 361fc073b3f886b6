/// <summary> 训练营宝箱状态 </summary>
public enum TrainingCampBoxState
{
    locked = 0,
    unopen = 1,
    open = 2,
}
