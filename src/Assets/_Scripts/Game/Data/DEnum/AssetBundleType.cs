/// <summary> ab 打包方式 </summary>
public enum AssetBundleType
{
    Single,
    Multi,
}
