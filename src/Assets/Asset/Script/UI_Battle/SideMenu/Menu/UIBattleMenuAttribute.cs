/*
 * Attribute tab with no behaviour beyond TabBase show and hide.
 */
using UnityEngine;

public class UIBattleMenuAttribute : TabBase 
{
	public UIBattleMenuAttribute(Transform mTf) : base(mTf)
	{
	}
}
