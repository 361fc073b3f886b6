/// <summary> 竞技场段位 </summary>
public enum EDan
{
}
