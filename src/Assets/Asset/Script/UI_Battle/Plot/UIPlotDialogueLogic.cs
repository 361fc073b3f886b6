/*
 * Logic wrapper for UIPlotDialoguePanel; InitPanel does no setup.
 */
using UnityEngine;

public class UIPlotDialogueLogic : UIBaseLogic<UIPlotDialoguePanel>
{
	protected override void InitPanel ()
	{	

	}
}
