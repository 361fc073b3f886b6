/// <summary>
/// Controller for the arena main panel. Show does not open the panel at once. It registers a
/// handler for JJC_Update_Info, requests arena info, and calls the base Show only when that message
/// arrives, then unregisters the handler. InitPanel wires the panel's buttons (lineup, shop,
/// records, rules, daily chest, rank) and gives the panel actions that add and remove its reward
/// and medal listeners.
/// </summary>
public class UIJJCLogic : UIBaseLogic<UIJJCPanel>
{
	//当前正在等待获取数据
	bool waiting;

	//获取后回调
	Handler callHandler;

	public override void Show( UIFramework.EPanelID mPanelId , UIFramework.PanelData mData = null )
	{
		// The flag stops the base Show from running twice if JJC_Update_Info fires again before
		// the handler is removed.
		waiting = true;
		// The handler removes itself through callHandler, so callHandler must be the same delegate
		// that is added below.
		callHandler = () =>
		{
			if ( waiting )
			{
				waiting = false;
				MessageCenter.RemoveMessage( EMessage.JJC_Update_Info , callHandler );
				base.Show( mPanelId , mData );
			}
		};
		MessageCenter.AddMessage( EMessage.JJC_Update_Info , callHandler );
		// JJC_Update_Info is posted from UIJJCDataMgr.SetJJCInfoVo only after a successful info
		// reply. On an error reply the panel stays closed.
		UIJJCRequest.GetArenaInfo();
	}

	protected override void InitPanel()
	{
		//进入预设阵容界面
		panel.OnIntoBattle = go =>
		{
			//如果没有开启跨服竞技场则提示
			if ( !PureSingleton<UIJJCDataMgr>.instance.JJCIsStart() )
			{
				UIDialog.JustShowText( "error_realtime_arena_is_not_open" );
				return;
			}
			// The battle type is set before the open message is posted for the preset team panel.
			PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.JJC;
			MessageCenter.PostMessage( EMessage.Open_View , UIFramework.EPanelID.PresetTeam );
		};
		//进入商店 战术页签
		panel.OnShop = ( go ) =>
		{
			MessageCenter.PostMessage( EMessage.Open_View , UIFramework.EPanelID.Shop , new UIFramework.PanelData( UIShopTap.Tactics ) );
		};
		//进入战报
		panel.OnRecord = ( go ) =>
		{
			MessageCenter.PostMessage( EMessage.Open_View , UIFramework.EPanelID.JJCBattlefield );
		};
		//进入规则
		panel.OnRule = ( go ) =>
		{
			MessageCenter.PostMessage( EMessage.Open_View , UIFramework.EPanelID.JJCRule );
		};
		//请求领取宝箱
		panel.OnGetBox = ( go ) =>
		{
			var data = PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo;
			// If the reward is already claimed, the click is ignored without a message.
			if ( data.isGetDailyReward )
				return;
			// Draws, losses and wins of today are added up. If the limit were 10, a player with 3
			// + 2 + 4 = 9 games would get the not-enough dialog.
			var num = data.dayDrawNum + data.dayFiaureNum + data.dayWinNum;
			if ( num < WorldRule.arena_daily_reward_limit )
			{
				UIDialog.Show( "ui_jjc_DailyNotEnough" );
				return;
			}

			UIJJCRequest.GetDailyReward();
		};
		//打开段位排行
		panel.OnRank = ( go ) =>
		{
			// The JJCRank view opens from UIJJCDataMgr.SetJJCRank when the rank reply arrives.
			UIJJCRequest.GetArenaRank();
			PureSingleton<OpenViewMgr>.instance.AddView( UIFramework.EPanelID.JJCRank );
		};

		panel.AddObserver = () =>
		{
			MessageCenter.AddMessage( EMessage.JJC_Update_Reward , panel.RefreshBox );
			MessageCenter.AddMessage( EMessage.Medal_Refresh , panel.SetMedal );
		};

		panel.RemoveObserver = () =>
		{
			MessageCenter.RemoveMessage( EMessage.JJC_Update_Reward , panel.RefreshBox );
			MessageCenter.RemoveMessage( EMessage.Medal_Refresh , panel.SetMedal );
		};
	}
}
