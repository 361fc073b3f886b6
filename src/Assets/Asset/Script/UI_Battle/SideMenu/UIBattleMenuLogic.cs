/*
 * Logic wrapper for UIBattleMenuPanel; InitPanel does no setup.
 */
using UnityEngine;

public class UIBattleMenuLogic : UIBaseLogic<UIBattleMenuPanel>
{
	protected override void InitPanel ()
	{	

	}
}
