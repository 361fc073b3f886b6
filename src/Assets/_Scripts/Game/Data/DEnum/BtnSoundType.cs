/// <summary> 按钮音效 </summary>
public enum BtnSoundType
{
    none,
    close,
    cancel,
    funtion,
}
