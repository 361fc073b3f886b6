/*
 * Binds one player's side of an arena record, or one ranked entry, to a UI row. The constructor
 * looks up the rank sprite and label, the name, the avatar and frame textures, and one card slot
 * per child of TeamGrid. Either UpdateItem overload then fills those widgets. Cards go into slots
 * starting at index 0 and any leftover slots are hidden. A null input clears the name and textures
 * and hides the slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJJCBattlefieldHumen
{
	UISprite Duanwei;
	UILabel DuanweiLabel;
	UILabel Name;
	UITexture PlayerIcon;
	UITexture kuangIcon;
	List<UIJJCBattlefieldCard> cardList = new List<UIJJCBattlefieldCard>();

	public UIJJCBattlefieldHumen( GameObject go )
	{
		Duanwei = GameObjectUtil.FindChildComponent<UISprite>( go , "Duanwei" );
		DuanweiLabel = GameObjectUtil.FindChildComponent<UILabel>( go , "Duanwei/Label" );
		Name = GameObjectUtil.FindChildComponent<UILabel>( go , "Name" );
		PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>( go , "kuangdi/PlayerIcon" );
		kuangIcon = GameObjectUtil.FindChildComponent<UITexture>( go , "kuangdi/kuangIcon" );
		var trans = GameObjectUtil.FindChildTrans( go , "TeamGrid" );
		for ( int i = 0 ; i < trans.childCount ; i++ )
		{
			// Slot i is found by the name PART_SetCard plus i, not by child order, so TeamGrid's
			// children must be named PART_SetCard0 through PART_SetCard(childCount-1).
			cardList.Add( new UIJJCBattlefieldCard( GameObjectUtil.FindChildGO( trans , "PART_SetCard" + i ) ) );
		}
	}
	public void UpdateItem( UIJJCNetVo.ArenaPartVo vo )
	{
		if ( vo == null )
		{
			OutLog.LogError( "UIJJCBattlefieldHumen player is Null" );
			var length = cardList.Count;
			// An empty record still shows a rank: the rank sprite is re-shown and set to the icon
			// and name configured for dan 0.
			Duanwei.gameObject.SetActive( true );
			for ( int i = 0 ; i < length ; i++ )
			{
				Duanwei.spriteName = UIJJCUtil.GetRankTexture( 0 );
				DuanweiLabel.text = UIJJCUtil.GetRankName( 0 );
				Name.text = string.Empty;
				PlayerIcon.mainTexture = null;
				kuangIcon.mainTexture = null;
				cardList[i].go.SetActive( false );
			}
			return;
		}
		Duanwei.spriteName = UIJJCUtil.GetRankTexture( vo.dan );
		DuanweiLabel.text = UIJJCUtil.GetRankName( vo.dan );
		Name.text = vo.playerInfoVo.name;
		PlayerIcon.mainTexture = AssetMgr.LoadIcon( vo.playerInfoVo.icon );
		kuangIcon.mainTexture = AssetMgr.LoadIcon( vo.playerInfoVo.title );
		// Card i goes into slot i, so a list with more cards than cardList has slots would index
		// past the end of cardList.
		for ( int i = 0 , length = vo.oftenCardList.Count ; i < length ; i++ )
		{
			cardList[i].UpdateItem( vo.oftenCardList[i] );
		}
		// Starts right after the last filled slot; with 5 slots and 3 cards, slots 3 and 4 are
		// hidden.
		for ( int i = vo.oftenCardList.Count , length = cardList.Count ; i < length ; i++ )
		{
			cardList[i].go.SetActive( false );
		}
	}

	public void UpdateItem( UIJJCRankNetVo.RankArenaPartVo vo )
	{
		// Ranked entries never show the rank sprite, whether or not vo is null.
		Duanwei.gameObject.SetActive( false );
		if ( vo == null )
		{
			OutLog.LogError( "UIJJCBattlefieldHumen player is Null" );
			for ( int i = 0 , length = cardList.Count ; i < length ; i++ )
			{
				Name.text = string.Empty;
				PlayerIcon.mainTexture = null;
				kuangIcon.mainTexture = null;
				cardList[i].go.SetActive( false );
			}
			return;
		}
		Name.text = vo.playerInfoVo.name;
		PlayerIcon.mainTexture = AssetMgr.LoadIcon( vo.playerInfoVo.icon );
		kuangIcon.mainTexture = AssetMgr.LoadIcon( vo.playerInfoVo.title );
		for ( int i = 0 , length = vo.oftenCardList.Count ; i < length ; i++ )
		{
			cardList[i].UpdateItem( vo.oftenCardList[i] );
		}
		for ( int i = vo.oftenCardList.Count , length = cardList.Count ; i < length ; i++ )
		{
			cardList[i].go.SetActive( false );
		}
	}
}
