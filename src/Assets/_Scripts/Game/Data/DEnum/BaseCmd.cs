/// <summary> 协议公共常量 </summary>
public enum BaseCmd
{
    ECmdLoginRegStart = 10000, //不小于此值的 cmd 为服务器推送
}
