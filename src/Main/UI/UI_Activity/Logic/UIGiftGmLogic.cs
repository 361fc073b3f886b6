/// <summary>
/// Binds UIGiftGmPanel to a logic whose panel setup step is empty.
/// </summary>
public class UIGiftGmLogic : UIBaseLogic<UIGiftGmPanel>
{
    public int Trash { get { return trash != 0 ? trash : 0; } }
    int trash;

    protected override void InitPanel()
    {
    }
}
