/*
 * Runs the training camp screen: a row of on-battle cards, scrollable zones that each hold three
 * passes and a chest, a looping list of usable goods, and two pop-ups for a pass's target and a
 * chest's rewards. Data comes from the UITrainingCampDataMgr and UIBagDataMgr singletons.
 * RefreshAll redraws everything in this order: items, cards, zones, then selection. Selecting
 * goods sets OnSelect, which marks each card whose state allows that goods type. Hiding the panel
 * disposes the parts and unloads unused assets.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UITrainingCampPanel : UIBasePanel
{
	/// <summary>
	/// These button handlers are read only once, when AddDelegate runs, so they must be set before
	/// then.
	/// </summary>
	public UIEventListener.VoidDelegate OnConfigure;

	public UIEventListener.VoidDelegate OnFight;

	public UIEventListener.VoidDelegate OnReset;

	private LoopGrid<UITrainingCampItem> itemGrid;

	private UICenterOnChild centerOnChild;

	private UIScrollBar RollingMark;

	private UILabel Title;

	private UITrainingCampInstructionGuai InstructionGuai;

	private UITrainingCampInstructionBox InstructionBox;

	private UILabel FightForce;

	private UILabel ResetCount;

	private GameObject FX_huifu;

	private GameObject FX_BUFF;

	private GameObject FX_fuhuo;

	private List<UITrainingCampCard> cardList = new List<UITrainingCampCard>();

	private List<UITrainingCampZone> zoneList = new List<UITrainingCampZone>();

	/// <summary>
	/// baseId of the selected goods, or 0 for none.
	/// </summary>
	private int onSelect;

	internal int OnSelect
	{
		get
		{
			return this.onSelect;
		}
		set
		{
			// Setting IsSelect to false does not write back to OnSelect, so this loop cannot
			// recurse.
			this.itemGrid.itemList.ForEach(delegate(UITrainingCampItem a)
			{
				a.IsSelect = false;
			});
			this.onSelect = value;
			this.RefreshOnSelect();
		}
	}

	/// <summary>
	/// Recomputes CanUse for every card from the selected goods' child type. If the selected goods
	/// are no longer in the bag, the selection is reset, which re-enters this method with 0 and
	/// disables all cards. A child type not listed below leaves CanUse as it was.
	/// </summary>
	internal void RefreshOnSelect()
	{
		if (this.OnSelect != 0)
		{
			GoodsSVo itemByCfgID = PureSingleton<UIBagDataMgr>.instance.GetItemByCfgID(this.OnSelect);
			if (itemByCfgID == null)
			{
				this.OnSelect = 0;
			}
			else
			{
				switch (itemByCfgID.Cfg.childType)
				{
				case EChildItemType.HPPotion:
					this.cardList.ForEach(delegate(UITrainingCampCard a)
					{
						// HP, MP, power and buff goods need a living card with room to gain;
						// revive goods need a fallen card. Example: a living card with trainHp 0.6
						// can take an HPPotion, but one at 1.0 cannot.
						a.CanUse = (a.CurCard != null && !a.CurCard.isTrainDead && a.CurCard.trainHp < 1.0);
					});
					break;
				case EChildItemType.MPPotion:
					this.cardList.ForEach(delegate(UITrainingCampCard a)
					{
						a.CanUse = (a.CurCard != null && !a.CurCard.isTrainDead && a.CurCard.trainMp < 1.0);
					});
					break;
				case EChildItemType.PowerPotion:
					this.cardList.ForEach(delegate(UITrainingCampCard a)
					{
						a.CanUse = (a.CurCard != null && !a.CurCard.isTrainDead && a.CurCard.trainRate < a.CurCard.cfg.rate);
					});
					break;
				case EChildItemType.RevivePotion:
					this.cardList.ForEach(delegate(UITrainingCampCard a)
					{
						a.CanUse = (a.CurCard != null && a.CurCard.isTrainDead);
					});
					break;
				case EChildItemType.BuffPotion:
					this.cardList.ForEach(delegate(UITrainingCampCard a)
					{
						// A given buff goods id can be applied to the same card only once.
						a.CanUse = (a.CurCard != null && !a.CurCard.isTrainDead && !a.CurCard.addedBuffItem.Contains(this.onSelect));
					});
					break;
				}
			}
		}
		else
		{
			this.cardList.ForEach(delegate(UITrainingCampCard a)
			{
				a.CanUse = false;
			});
		}
	}

	protected override void InitPanelProperty()
	{
		this.m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
		this.m_PanelProperty.panelType = UIPanelType.First;
	}

	protected override void OnBindPanelElements()
	{
		// Cards, zones and their passes are created once here from child objects named with a
		// running number, so the prefab's child counts fix how many of each exist.
		Transform transform = base.transform.Find("MyCardPanel/Grid");
		int childCount = transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			this.cardList.Add(new UITrainingCampCard(GameObjectUtil.FindChildGO(transform, "PART_CampCard" + i), this));
		}
		transform = base.transform.Find("Panel/Grid");
		childCount = transform.childCount;
		for (int j = 0; j < childCount; j++)
		{
			this.zoneList.Add(new UITrainingCampZone(GameObjectUtil.FindChildGO(transform, "Zone" + j), j));
		}
		this.itemGrid = new LoopGrid<UITrainingCampItem>(GameObjectUtil.FindChildGO(base.transform, "UseItemPanel/Grid"), "UI_TrainingCamp/PART_CampUseItem", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "UseItemPanel"), this, null);
		this.itemGrid.SetGridMessage(200f, 110f, 1);
		this.Title = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "TitlePanel/Label");
		this.centerOnChild = GameObjectUtil.FindChildComponent<UICenterOnChild>(base.transform, "Panel/Grid");
		this.RollingMark = GameObjectUtil.FindChildComponent<UIScrollBar>(base.transform, "RollingMark");
		// When the zone scroll settles on a child, the title switches to that zone.
		this.centerOnChild.onFinished = new SpringPanel.OnFinished(this.CenterOnFinished);
		this.InstructionGuai = new UITrainingCampInstructionGuai(GameObjectUtil.FindChildGO(base.transform, "Instruction_guai"));
		this.InstructionBox = new UITrainingCampInstructionBox(GameObjectUtil.FindChildGO(base.transform, "Instruction_bao"));
		this.FightForce = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "FightBtn/numLabel");
		this.ResetCount = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "ResetLabel/ResetCount");
	}

	private void CenterOnFinished()
	{
		this.Title.text = UITrainingCampUtil.GetCampTitle(this.zoneList.Find((UITrainingCampZone a) => a.go == this.centerOnChild.centeredObject).CurIndex);
	}

	protected override void AddDelegate()
	{
		MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "ConfigureBtn")).onClick = this.OnConfigure;
		MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "FightBtn")).onClick = this.OnFight;
		MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "ResetBtn")).onClick = this.OnReset;
	}

	protected override void OnShowPanel()
	{
		this.RefreshAll(true);
	}

	public void RefreshAll(bool itemToTop = true)
	{
		this.RefreshItemList(itemToTop);
		this.RefreshCardList();
		this.RefreshZoneList();
		// The self-assignment re-runs the setter so CanUse is recomputed for the cards refreshed
		// just above.
		this.OnSelect = this.OnSelect;
		// Shows the resets used against the daily allowance for the player's VIP level.
		this.ResetCount.text = TextUtil.GetProgressText(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currResetCount, PlayerData.playerVo.CurVipCfg.reset_train_everyday, false);
		int num;
		// Scrolls to the first zone whose chest is not yet opened: chest 3 unopened gives 0,
		// otherwise chest 6 unopened gives 1, otherwise 2. The scrollbar then takes 0, 0.5 or 1.
		if (!PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.getedBox.Contains(3))
		{
			num = 0;
		}
		else if (!PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.getedBox.Contains(6))
		{
			num = 1;
		}
		else
		{
			num = 2;
		}
		this.RollingMark.value = (float)num * 0.5f;
		this.Title.text = UITrainingCampUtil.GetCampTitle(num);
	}

	public void RefreshZoneList()
	{
		int count = this.zoneList.Count;
		for (int i = 0; i < count; i++)
		{
			this.zoneList[i].UpdateData();
		}
	}

	public void RefreshCardList()
	{
		List<CardVo> onBattleCards = PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.onBattleCards;
		int count = onBattleCards.Count;
		for (int i = 0; i < count; i++)
		{
			this.cardList[i].UpdateData(onBattleCards[i]);
		}
		count = this.cardList.Count;
		for (int j = onBattleCards.Count; j < count; j++)
		{
			this.cardList[j].go.SetActive(false);
		}
		int fightforce = 0;
		onBattleCards.ForEach(delegate(CardVo a)
		{
			fightforce += a.fighting;
		});
		this.FightForce.text = fightforce.ToString();
	}

	public void RefreshItemList(bool itemToTop = true)
	{
		List<GoodsSVo> campList = PureSingleton<UIBagDataMgr>.instance.GetCampList();
		// Selected goods that are no longer in the camp list are deselected before the grid is
		// rebuilt.
		if (this.OnSelect != 0 && campList.Find((GoodsSVo a) => a.baseId == this.OnSelect) == null)
		{
			this.OnSelect = 0;
		}
		this.itemGrid.ResetData(ListUtil.ToObjectList<GoodsSVo>(campList), itemToTop);
	}

	/// <summary>
	/// index is the zero-based pass index posted by UITrainingCampPass. Indexes 0 to 8 move the
	/// pop-up onto zone index / 3, pass index % 3; for example, 5 lands on zone 1, third pass.
	/// </summary>
	public void UpdateGuai(int index, bool isShow)
	{
		this.InstructionGuai.go.SetActive(isShow);
		if (index >= 0 && index < 9)
		{
			this.InstructionGuai.go.transform.position = this.zoneList[index / 3].passList[index % 3].go.transform.position;
		}
		if (isShow)
		{
			// With no target recorded for this pass, the pop-up shows an empty title and no cards.
			if (index >= PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.myTragets.Count)
			{
				this.InstructionGuai.UpdateView(null);
			}
			else
			{
				this.InstructionGuai.UpdateView(PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.myTragets[index]);
			}
		}
	}

	public void UpdateBox(int index, bool isShow)
	{
		this.InstructionBox.go.SetActive(isShow);
		if (isShow)
		{
			this.InstructionBox.UpdateCampData(index);
		}
	}

	public void CreateFX(long cardId, int itemId)
	{
		// Only a card currently showing this cardId gets the effect; otherwise nothing happens.
		UITrainingCampCard uITrainingCampCard = this.cardList.Find((UITrainingCampCard a) => a.CurCard != null && a.CurCard.cardId == cardId);
		if (uITrainingCampCard == null)
		{
			return;
		}
		GameObject iconBG = uITrainingCampCard.go;
		ItemCfg cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(itemId);
		switch (cfg.childType)
		{
		case EChildItemType.HPPotion:
		case EChildItemType.MPPotion:
		case EChildItemType.PowerPotion:
			// Each effect is loaded once and kept in its field; HP, MP and power goods share one
			// effect.
			if (this.FX_huifu == null)
			{
				this.FX_huifu = AssetMgr.LoadFx("FX_huifu");
			}
			GameObjectUtil.AddChild(iconBG, this.FX_huifu);
			break;
		case EChildItemType.RevivePotion:
			if (this.FX_fuhuo == null)
			{
				this.FX_fuhuo = AssetMgr.LoadFx("FX_fuhuo");
			}
			GameObjectUtil.AddChild(iconBG, this.FX_fuhuo);
			break;
		case EChildItemType.BuffPotion:
			if (this.FX_BUFF == null)
			{
				this.FX_BUFF = AssetMgr.LoadFx("FX_BUFF_+");
			}
			GameObjectUtil.AddChild(iconBG, this.FX_BUFF);
			break;
		}
	}

	protected override void OnHidePanel()
	{
		if (this.cardList != null)
		{
			this.cardList.ForEach(delegate(UITrainingCampCard card)
			{
				card.Dispose();
			});
		}
		if (this.itemGrid != null)
		{
			this.itemGrid.Dispose();
		}
		if (this.InstructionGuai != null)
		{
			this.InstructionGuai.Dispose();
		}
		if (this.InstructionBox != null)
		{
			this.InstructionBox.Dispose();
		}
		base.OnHidePanel();
		// Runs last so that icon textures released by the Dispose calls above can be unloaded.
		Resources.UnloadUnusedAssets();
	}
}
