/// <summary>
/// Controller for the arena menu panel; InitPanel wires nothing.
/// </summary>
public class UIJJCMenuLogic : UIBaseLogic<UIJJCMenuPanel>
{

	protected override void InitPanel()
	{

	}
}
