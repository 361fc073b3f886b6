/// <summary> 主服务器地址，0 为内网 intranetAddress </summary>
public enum NetAddressType
{
    iOS_internet = 1,
    Android_internet = 2,
    Taptap = 3,
    TestServer = 4,
}
