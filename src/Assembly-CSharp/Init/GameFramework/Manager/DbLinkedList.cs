namespace GameFramework
{
    /// <summary>
    /// 双向链表（ab 资源的 LRU 队列）
    /// </summary>
    public class DbLinkedList<T> : System.Collections.Generic.LinkedList<T>
    {
    }
}
