/// <summary>
/// Expression contexts, Chat 1 and Battle 2; the default 0 names neither.
/// </summary>
public enum ExpressionType
{
    Chat = 1,
    Battle = 2,
}
