/// <summary>
/// A callback that receives one UIBagItem; the rune panel passes its OnItemClick as one.
/// </summary>
public delegate void BagItemClick(UIBagItem item);
