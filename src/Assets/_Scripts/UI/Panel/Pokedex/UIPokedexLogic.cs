/*
 * Logic class for the pokedex panel; its InitPanel wires nothing.
 */
using UnityEngine;
/*
 * 图鉴界面逻辑
 */
public class UIPokedexLogic : UIBaseLogic<UIPokedexPanel>
{
	protected override void InitPanel ()
    {
	}
}
