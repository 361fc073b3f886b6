 /*
  * Shows one place where an item can be obtained, as a label plus a jump button that opens the
  * matching game screen. The constructor finds the child widgets and attaches the click handler
  * once. UpdateItem must run before any click, because the handler reads the stored GotoCfg at
  * click time. Rows are reused, so each call swaps in a new config. On click the handler checks
  * that the target module is open, then posts one or two Open_View messages through MessageCenter
  * or sends a network request. Module types with no case, or an empty case, do nothing.
  */
 using UnityEngine;

/// <summary>
/// 跳转带界面的组件
/// </summary>
public class UIBagJumpPositionsItem
{
    internal GameObject go;
    UILabel jumpTips;
    GameObject JumpBtn;
    GotoCfg _jumpCfg;
    /// <summary>
    /// Read-only access to the config stored by the last UpdateItem call; the click handler
    /// switches on it.
    /// </summary>
    internal GotoCfg jumpCfg
    {
        get
        {
            return _jumpCfg;
        }
    }

    public UIBagJumpPositionsItem(GameObject go)
    {
        this.go = go;
        // The row prefab needs children named "Label" and "BtnJump"; the label shows the config's
        // description and the button triggers the jump.
        jumpTips = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        JumpBtn = GameObjectUtil.FindChild(go, "BtnJump");
        // The lambda reads _jumpCfg each time it runs, so a click always uses the config from the
        // most recent UpdateItem, not the one in place when the handler was attached.
        MyEventListener.Get(JumpBtn).onClick = g => 
        {

            // 判断开启
            if(BaseCfgHelper<ModuleOpenCfgHelper,ModuleOpenCfg>.instance.CheackOpenFlag(_jumpCfg.module) != OpenFlag.Open)
            {
                return;
            }

            switch (jumpCfg.module)
            {
                case ModuleType.CardLibrary:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardLibrary, new UIFramework.PanelData(EUICardType.Card));
                    break;
                case ModuleType.CardPiece:
                    MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.CardLibrary, new UIFramework.PanelData(EUICardType.Debris));
                    break;
                case ModuleType.CardMain_Equip:
                    // The card cases open the Card panel on the first entry of cardAllList, so
                    // that list must hold at least one card; only the EUICardAction value differs
                    // between these cases.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0], EUICardAction.Equip)));
                    break;
                case ModuleType.CardMain_UpLevel:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0], EUICardAction.Upgrade)));
                    break;
                case ModuleType.CardMain_Evolution:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0], EUICardAction.Evolve)));
                    break;
                case ModuleType.CardMain_SkillUpLv:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0], EUICardAction.Skill)));
                    break;
                case ModuleType.CardEvolution:
					// Two views are requested in this order: the Card panel for the first card
					// with the Skill action, then the evolution panel with that card's evolution
					// config id.
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card, new UIFramework.PanelData(new UICardPanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0], EUICardAction.Skill)));
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardEvolution, new UIFramework.PanelData(PureSingleton<UICardDataMgr>.instance.cardAllList[0].EvolutionCfg.id));
					break;
                case ModuleType.Setting_Player:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Setting, new UIFramework.PanelData(UISettingType.user));
                    break;
                case ModuleType.Setting_System:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Setting, new UIFramework.PanelData(UISettingType.system));
                    break;
                case ModuleType.Setting_ChangeName:
                    // Changing name first opens Settings on its user tab, then the ChangeName
                    // view.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Setting, new UIFramework.PanelData(UISettingType.user));
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeName);
                    break;
                case ModuleType.Setting_ChangeHead:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Setting, new UIFramework.PanelData(UISettingType.user));
                    // The head and title cases open the same ChangeIcon view, and the boolean is
                    // the only difference between them: true for head, false for title.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeIcon, new UIFramework.PanelData(true));
                    break;
                case ModuleType.Setting_ChangeTitle:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Setting, new UIFramework.PanelData(UISettingType.user));
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangeIcon, new UIFramework.PanelData(false));
                    break;

                // Both map line module types fall through to the same Copy panel.
                case ModuleType.Map_PlotLine:
                case ModuleType.Map_StroyLine:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Copy);
                    break;
                case ModuleType.Mining_Main:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining);
                    break;
                case ModuleType.Mining_SweepMine:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining);
                    // Mining_SweepMine opens the main Mining view and then the Mining_Project
                    // view.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mining_Project);
                    break;
                case ModuleType.Bag:
                    // The bag opens with a false flag in its panel data.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Bag, new UIFramework.PanelData(false));
                    break;
                case ModuleType.Equip_Main:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Equip);
                    break;
                case ModuleType.Equip_MadeEquip:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Equip);
                    // Each Equip sub-module opens the main Equip view first, then the matching
                    // sub-view, which is either a bare panel or EquipBase with an
                    // EUIEquipPanelType.
                    MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.NewEquipBase);
                    break;
                case ModuleType.Equip_LevelUp:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Equip);
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EquipBase, new UIFramework.PanelData(EUIEquipPanelType.Upgrade));
                    break;
                case ModuleType.Equip_Decompose:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Equip);
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EquipBase, new UIFramework.PanelData(EUIEquipPanelType.Decompose));
                    break;

                case ModuleType.Activity_RandomGift:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.DiscountActivity);
                    break;
                case ModuleType.Activity_TimeTreasure:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.TimeActivity);
                    break;
                case ModuleType.Treasure:
                case ModuleType.VIPTreasure:
                    // VIPTreasure passed the first open check with its own module flag, but it
                    // also needs the Treasure module to be open before the shared treasure panel
                    // is requested.
                    if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Treasure) != OpenFlag.Open)
                    {
                        return;
                    }
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.TreasurePanel);
                    break;

                case ModuleType.Arena:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJC);
                    break;

                case ModuleType.Friend:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Friend);
                    break;

                case ModuleType.Chat:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Chat);
                    break;

                case ModuleType.Welfare:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Welfare);
                    break;

                case ModuleType.EMail:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mail);
                    break;

                case ModuleType.Achievement:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Achievement);
                    break;

                case ModuleType.Pokedex:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Pokedex);
                    break;

                case ModuleType.Shop_Normal:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Common));
                    break;

                case ModuleType.Shop_Arena:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Tactics));
                    break;

                case ModuleType.Shop_Training:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Train));
                    break;

                case ModuleType.Shop_Guild:
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Guild));
                    break;
				case ModuleType.Shop_Food:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, new UIFramework.PanelData(UIShopTap.Food));
					break;
				case ModuleType.Training:
					// Training sends a request for training info instead of posting Open_View.
					UITrainingCampRequest.GetTrainInfo();
					break;
				case ModuleType.Guild_Main:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Guild);
					break;
				case ModuleType.Honor:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.JJCRank);
					break;
			    case ModuleType.TopUp:
					MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup);
					break;
				// These module types are matched but nothing happens when the button is clicked.
				case ModuleType.Shop_Friend:
					break;
				case ModuleType.Shop_VIP:
					break;
				case ModuleType.Guild_Boss:
					break;
				case ModuleType.Activity_buy:
					// Players whose accounts are at most 7 days old and who have not claimed the
					// seven-day reward get the seven-day activity: for example, createDays 7 and
					// not claimed sets isOpenSeven and requests it, while createDays 8 requests
					// GetCard.
					if (PlayerData.playerVo.createDays <= 7 && !PureSingleton<UIOperateDataMgr>.instance.sevenVo.isGetSevenReward) {
						PureSingleton<UIOperateDataMgr>.instance.isOpenSeven = true;
						UIOperateRequest.GetSevenAtiveActivty();
					} else {
						UIOperateRequest.GetCard();
					}
					break;
				case ModuleType.Card_Gem:
					break;
				case ModuleType.Copy_Association:

                    // The activity-copy cases request dungeon info and queue the CopyActivity view
                    // through OpenViewMgr with a FubenType, rather than posting Open_View
                    // directly.
                    UICopyActivityRequest.GetFubenInfo();
                    PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.OfferReward));
					break;
				case ModuleType.Copy_Train:
					
                    UICopyActivityRequest.GetFubenInfo();
                    PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.Train));
					break;
				case ModuleType.Copy_Crystal:
                    UICopyActivityRequest.GetFubenInfo();
                    PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.CopyActivity, new UIFramework.PanelData(FubenType.Institute));
					break;
				case ModuleType.Work_Shop:
					UIWorkShopRequest.GetMyWorkShop();
					break;
				case ModuleType.Card_Food:
					break;
                default:
					break;
            }
        };
    }
    public void UpdateItem(GotoCfg cfg, bool CheckBtnState = false)
    {
        // Activates the row in case an earlier panel show hid it as unused.
        go.SetActive(true);
        _jumpCfg = cfg;
        jumpTips.text = cfg.Des();
        // When CheckBtnState is false the button keeps whatever active state an earlier call left
        // on this reused row; when true, the two timed-activity modules hide it and every other
        // module shows it.
        if(CheckBtnState)
        {
            switch(jumpCfg.module)
            {
                case ModuleType.Activity_RandomGift:
                case ModuleType.Activity_TimeTreasure:
                    JumpBtn.SetActive(false);
                    break;
                default:
                    JumpBtn.SetActive(true);
                    break;
            }
        }
    }
}
