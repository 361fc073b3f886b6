/// <summary> 聊天频道 </summary>
public enum ChannelType
{
    Union = 1,
    Private = 2,
    System = 3,
}
