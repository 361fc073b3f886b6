/// <summary> 账号界面的用途 </summary>
public enum UIAccountCreatePanelType
{
    Bind,
}
