/*
 * Handles one rune slot on a card. UpdateItem stores the slot's type, grid index, card id and
 * crystal, and shows either the crystal's icon or an add marker. A click packs those stored values
 * into CardEquipRuneData and opens the equip-rune panel.
 */
using UnityEngine;

public class UICardRuneItem
{
	private UITexture Texture;
	private GameObject CanAdd;
    private RuneType aren;
	private int grid;
	private long cardId;
	private CrystalData crytal;
    public UICardRuneItem(GameObject go)
	{
		Texture = go.FindChildComponent<UITexture>("Texture");
		CanAdd = go.FindChild("CanAdd");
		MyEventListener.Get(go).onClick = g =>
		{
			CardEquipRuneData data = new CardEquipRuneData();
			data.aren = aren;
			data.CardId = cardId;
			// Current is the ItemCfg of the equipped crystal, or null for an empty slot.
			data.Current = crytal != null ? BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(crytal.baseItemId) : null;
			data.grid = grid;
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_EquipRune, new UIFramework.PanelData(data));
		};
	}
    public void UpdateItem(CrystalData data,RuneType type, int grid,long cardId)
	{
		aren = type;
		this.grid = grid;
		this.cardId = cardId;
		crytal = data;
		// A baseItemId of 0 is treated like a missing crystal. CanAdd is shown if any bag item's
		// childType is in the limitType list of this rune type's CrystalCfg.
		if (data == null || data.baseItemId == 0)
		{
	        Texture.mainTexture = null;
			var cur = PureSingleton<UIBagDataMgr>.instance.bagAllList.Find(a => BaseCfgHelper<CrystalCfgHelper,CrystalCfg>.instance.GetCfg(type).limitType.Contains(a.Cfg.childType));
			CanAdd.SetActive(cur != null);
		}
		else
		{
			Texture.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.baseItemId).icon);
			CanAdd.SetActive(false);
		}
	}
}
