/// <summary> 卡牌 AI 类型 </summary>
public enum EAIType
{
}
