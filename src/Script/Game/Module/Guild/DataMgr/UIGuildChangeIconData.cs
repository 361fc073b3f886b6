/// <summary>
/// Bundles an icon name with a needs-money flag, both set by the constructor.
/// </summary>
public class UIGuildChangeIconData
{
    public bool isNeedMoney;
    public string iconName;
    public UIGuildChangeIconData(bool isNeedMoney, string iconName)
    {
        this.isNeedMoney = isNeedMoney;
        this.iconName = iconName;
    }
}
