/*
 * Wraps one card slot: the frame sprite, icon texture and level label are found once, and
 * UpdateItem re-shows the slot and fills them from a CardVo.
 */
using UnityEngine;

public class UIJJCBattlefieldCard
{
	/// <summary>
	/// Internal so the owning row can hide unused slots directly.
	/// </summary>
	internal GameObject go;
	UISprite Kuang;
	UITexture Image;
	UILabel Level;

	public UIJJCBattlefieldCard( GameObject go )
	{
		this.go = go;
		Kuang = GameObjectUtil.FindChildComponent<UISprite>( go , "Kuang" );
		Image = GameObjectUtil.FindChildComponent<UITexture>( go , "Kuang/Image" );
		Level = GameObjectUtil.FindChildComponent<UILabel>( go , "Level/Label" );
	}
	public void UpdateItem( CardVo data )
	{
		go.SetActive( true );
		Kuang.spriteName = data.stageIconBg;
		Image.mainTexture = AssetMgr.LoadIcon(data.cfg.icon);
		// A card at level 12 shows "LV 12".
		Level.text = "LV " + data.level;
	}
}
