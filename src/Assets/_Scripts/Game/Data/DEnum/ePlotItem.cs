/// <summary> 剧情编辑器的输入项 </summary>
public enum ePlotItem
{
    /// <summary>
    /// Members have no explicit values, so they number from 0 in order, and inserting one shifts
    /// every later value.
    /// </summary>
    ModelId,
    BaseValueType,
    Value,
    ModelMark,
    TargetModelMark,
    SkillDamage,
    NarratageName,
    NarratageIcon,
    CameraFocus,
    PosXY,
    D,
    DelayTime,
    BackGround,
    Alpha,
    IsLeft,
}
