public class CommonResult
{
    /// <summary>
    /// Outcome of the request; EResultCode lists the possible values.
    /// </summary>
    public EResultCode result;//返回请情况 参考枚举
}
