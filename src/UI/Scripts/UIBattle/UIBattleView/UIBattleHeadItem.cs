/*
 * One head icon in the turn-order strip. Awake caches the child widgets. UpdateActorInfo stores
 * the actor and paints its career, element, quality frame and icon. SetMp and SetRage show current
 * over maximum as a fill and a number.
 */
using UnityEngine;
using battle;

public class UIBattleHeadItem : MonoBehaviour
{
    public HBattleActorInfo actorInfo;
    UITexture cardIcon;
    UISprite elementFlag;
    UISprite careerSprite;
    UISprite CardBjSprite;
    UISprite mpSprite;
    UISprite rageSprite;
    UILabel mpLabel;
    UILabel rageLabel;
    void Awake()
    {
        cardIcon = transform.Find("CardIcon").GetComponent<UITexture>();
        elementFlag = transform.Find("OrderFlag").GetComponent<UISprite>();
        careerSprite = transform.Find("OrderFlag/Career").GetComponent<UISprite>();
        mpSprite = transform.Find("MP/MP").GetComponent<UISprite>();
        rageSprite = transform.Find("RA/RA").GetComponent<UISprite>();
        mpLabel = transform.Find("MP/Label").GetComponent<UILabel>();
        rageLabel = transform.Find("RA/Label").GetComponent<UILabel>();
        CardBjSprite = transform.Find("CardBj").GetComponent<UISprite>();
    }

    public void UpdateActorInfo(HBattleActorInfo mActorInfo)
    {
        actorInfo = mActorInfo;
        // actorInfo is stored before this check, so a call made before Awake caches the widgets
        // keeps the data and skips only the drawing. SetMp and SetRage use the same guard.
        if (cardIcon == null)
            return;
        careerSprite.spriteName = CardUtil.GetBattleCareerIcon(actorInfo.Career());
        elementFlag.spriteName = CardUtil.GetBattleElementIcon(actorInfo.ElementType());
        CardBjSprite.spriteName = "CardQuality_" + actorInfo.Quality();
        cardIcon.mainTexture = AssetMgr.LoadIcon(mActorInfo.Icon());
        SetMp();
        SetRage();
    }

    public void SetMp()
    {
        if (mpSprite == null)
            return;
        // The fill is mp divided by maxMp as floats, so 30 of 120 gives 0.25. The label shows the
        // raw mp.
        mpSprite.fillAmount = (float)actorInfo.mp / (float)actorInfo.maxMp;
        mpLabel.text = actorInfo.mp.ToString();
    }

    public void SetRage()
    {
        if (rageSprite == null)
            return;
        rageSprite.fillAmount = (float)actorInfo.rage / (float)actorInfo.maxRage;
        rageLabel.text = actorInfo.rage.ToString();
    }

    /// <summary>
    /// true grays the whole item and false restores its colour. The head panel passes true for
    /// actors whose idleEnd is set.
    /// </summary>
    public void SetOrder(bool value)
    {
        if (value)
            ColorUtil.Gray(this.gameObject, true);
        else
            ColorUtil.Colour(this.gameObject);
    }
}
