/// <summary> 公会申请设置 </summary>
public enum VerificationType
{
}
