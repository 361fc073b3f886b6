/// <summary> 招募所在界面 </summary>
public enum SiteType
{
    Topup = 1,
    Activity = 2,
}
