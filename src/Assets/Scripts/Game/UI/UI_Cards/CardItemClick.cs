/// <summary>
/// Callback type taking one PartCardItem and returning nothing.
/// </summary>
public delegate void CardItemClick(PartCardItem item);
