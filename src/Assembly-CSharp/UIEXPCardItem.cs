/*
 * Handles one experience item row on the card panel with press-and-hold use. A press starts a
 * coroutine on the parent panel that counts how many items to spend. The count starts at 1 and,
 * after a 0.5 second pause, grows by one every 0.1 seconds until it reaches the stack size or the
 * items would cover the experience cap set by the player's level. Releasing stops the coroutine
 * and sends an upgrade request with that count, and the label shows the stack minus the pending
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEXPCardItem
{
    private UICardPanel parentPanel;
    private IEnumerator myEnumerator;
    public UnityEngine.GameObject go;
    private ItemCfg ExpCard;
    private GoodsSVo goods;
    private UILabel Name;
    private UILabel Description;
    private UITexture PillImage;
    private UILabel PillNum;
    private int useCardNum;

    public UIEXPCardItem(UnityEngine.GameObject obj, UICardPanel parent)
    {
        this.parentPanel = parent;
        this.go = obj;
        this.OnBindPanelElements();
    }

    private int UseCardNum
    {
        get
        {
            return this.useCardNum;
        }
        set
        {
            this.useCardNum = value;
            // The setter reads goods, so it must only be set while goods is non-null.
            this.PillNum.text = (this.goods.goodsNum - value).ToString();
        }
    }

    private void OnBindPanelElements()
    {
        this.Name = this.go.transform.Find("Name").GetComponent<UILabel>();
        this.Description = this.go.transform.Find("Description").GetComponent<UILabel>();
        this.PillImage = this.go.transform.Find("PillImage").GetComponent<UITexture>();
        this.PillNum = this.go.transform.Find("PillImage/PillNum").GetComponent<UILabel>();
        MyEventListener listener = MyEventListener.Get(GameObjectUtil.FindChild(this.go, "BtnUse"));
        listener.onPress = new UIEventListener.BoolDelegate(this.OnPress);
    }

    private void OnPress(UnityEngine.GameObject go, bool state)
    {
        if (state)
        {
            if (this.goods == null)
            {
                UIDialog.Show("ui_Item_NotEnough");
                return;
            }
            this.myEnumerator = this._OnPress();
            this.parentPanel.StartCoroutine(this.myEnumerator);
        }
        else if ((this.goods != null) && (this.UseCardNum != 0))
        {
            this.parentPanel.StopCoroutine(this.myEnumerator);
            UICardRequest.UpgradeCard(this.parentPanel.cardVo.cardId, this.goods.baseId, this.UseCardNum);
        }
    }

    private IEnumerator _OnPress()
    {
        if (this.goods == null)
        {
            yield break;
        }
        CardExpCfg expCfg = BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(this.parentPanel.cardVo.level);
        // A card at or above the player's level cannot gain experience, so the count is zeroed and
        // no items are used.
        if (this.parentPanel.cardVo.level >= PlayerData.playerVo.level)
        {
            NetResultCode.TipResult(EResultCode.error_card_cant_get_exp);
            this.UseCardNum = 0;
            yield break;
        }
        // maxExp is the experience left in the current level plus the full requirement of each
        // level above it, up to the player's level minus one. Example: card level 5 with 40 of 100
        // exp and player level 7, where level 6 needs 150, gives 60 + 150 = 210.
        int maxExp = expCfg.exp - this.parentPanel.cardVo.exp;
        for (int level = PlayerData.playerVo.level - 1; level > this.parentPanel.cardVo.level; level--)
        {
            expCfg = BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(level);
            maxExp += expCfg.exp;
        }
        int perCardExp = BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(this.ExpCard.useArg).cardExp;
        this.UseCardNum = 1;
        yield return new WaitForSeconds(0.5f);
        while (this.goods.goodsNum > this.UseCardNum)
        {
            // With maxExp 210 and 50 exp per item, counting stops at 5, because 250 reaches the
            // cap. It stops earlier if the stack runs out.
            if ((this.UseCardNum * perCardExp) >= maxExp)
            {
                yield break;
            }
            this.UseCardNum++;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void UpdateData(ItemCfg expCard)
    {
        // Configs of any other child type leave the row unchanged.
        if (expCard.childType == EChildItemType.CardEXP)
        {
            this.ExpCard = expCard;
            this.Name.text = this.ExpCard.name;
            this.Description.text = this.ExpCard.description;
            this.PillImage.mainTexture = AssetMgr.LoadIcon(this.ExpCard.icon);
            this.RefreshData();
        }
    }

    public void RefreshData()
    {
        // A null result means none are in the bag, so the count shows 0 and a press shows a
        // not-enough dialog.
        this.goods = PureSingleton<UIBagDataMgr>.instance.GetItemByCfgID(this.ExpCard.id);
        this.PillNum.text = (this.goods == null) ? "0" : this.goods.goodsNum.ToString();
    }
}
