/// <summary> ab 所在位置，1 为下载目录 SJ_RES </summary>
public enum DependenciesType
{
    StreamingAssets = 2,
}
