using UnityEngine;


/// <summary>
/// Shows one reward's icon and name with a progress bar, a progress label and a claim button that
/// is coloured once the target is reached. Overloads accept a drop entry, a money reward or a whole
/// reward config; the no-argument form shows an empty, greyed state.
/// </summary>
public class UIWelfareTotalRewardView : IDispose
{
    private UITexture ItemTexture;
    private UILabel ItemName;
    private UISprite jindu;
    private UILabel jinduLab;
    private GameObject GetBtn;

    public UIWelfareTotalRewardView(GameObject go)
    {
        ItemTexture = go.transform.Find("Icon/ItemTexture").GetComponent<UITexture>();
        ItemName = go.transform.Find("Name/ItemName").GetComponent<UILabel>();

        jindu = go.transform.Find("jindu/Sprite").GetComponent<UISprite>();

        jinduLab = go.transform.Find("jindu/Label").GetComponent<UILabel>();

        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
    }



    /// <summary>
    /// A non-zero itemId shows that item with its number; otherwise the card is shown with a count
    /// of 1.
    /// </summary>
    internal void UpdateJindu(DropOutCfg nowDrop, int curVal, int totalVal)
    {
        string icon;
        string name;
        if (nowDrop.itemId != 0)
        {
            var itemBase = ItemCfgHelper.instance.GetCfg(nowDrop.itemId);
            icon = itemBase.icon;
            name = itemBase.name + "x" + nowDrop.number;
        }
        else
        {
            var card = CardCfgHelper.instance.GetCfg(nowDrop.cardId);
            icon = card.icon;
            name = card.name + "x" + 1;
        }
    
        ItemTexture.mainTexture = AssetMgr.LoadIcon(icon);
        ItemName.text = name;
        // Fill is the ratio of current to target, e.g. 3 of 5 gives 0.6; the button colours when
        // current reaches or passes the target.
        jindu.fillAmount = (float)curVal / (float)totalVal;
        jinduLab.text = TextUtil.GetProgressText(curVal,totalVal);
        if(curVal >= totalVal)
            ColorUtil.Colour(GetBtn);
        else
            ColorUtil.Gray(GetBtn);

    }



	internal void UpdateJindu(RewardMoney money, int curVal, int totalVal)
	{

		var cfg = ItemCfgHelper.instance.GetCfg ((int)money.type);
		ItemTexture.mainTexture = AssetMgr.LoadIcon(cfg.icon);
		ItemName.text = cfg.name + "x" + money.num;
		jindu.fillAmount = (float)curVal / (float)totalVal;
		jinduLab.text = TextUtil.GetProgressText(curVal,totalVal);
		if(curVal >= totalVal)
			ColorUtil.Colour(GetBtn);
		else
			ColorUtil.Gray(GetBtn);

	}
	/// <summary>
	/// Only the first reward is displayed, and money rewards take priority over item rewards.
	/// </summary>
	internal void UpdateJindu(RewardCfg rewardCfg, int curVal, int totalVal)
	{

		if (rewardCfg.AllMoney.Count > 0) {
			UpdateJindu (rewardCfg.AllMoney [0], curVal, totalVal);
		} else {
			UpdateJindu (rewardCfg.OutCfg [0], curVal, totalVal);
		}

	}
    /// <summary>
    /// Empty state: no icon or name, a full bar, a 0/0 label and a greyed button.
    /// </summary>
    internal void UpdateJindu()
    {

        ItemTexture.mainTexture = null;
        ItemName.text = string.Empty;
        jindu.fillAmount = 1;
        jinduLab.text = TextUtil.GetProgressText(0, 0);
        ColorUtil.Gray(GetBtn);

    }


    public void Dispose()
    {
        // Clears the loaded texture reference from the UITexture.
        if (ItemTexture)
            ItemTexture.mainTexture = null;
    }
}
