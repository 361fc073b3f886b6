/*
 * Shows the combined-attack cut-in. InitData takes a CardAttackPushSVo, OnShowPanel picks a main
 * attacker and a supporter from its attack list and shows each one's half-body art and skill
 * sound, and OnHidePanel releases the textures. Either side's object is hidden when no entry fills
 * it. The logic class adds no behavior of its own.
 */
using UnityEngine;
using System;
using battle;
using UIFramework;

public class UIBattleBigMergeLogic : UIBaseLogic<UIBattleBigMergePanel>
{
    protected override void InitPanel()
    {
    }
}

public class UIBattleBigMergePanel : UIBasePanel
{
	/// <summary>
	/// Set by InitData, which has to run before OnShowPanel reads it.
	/// </summary>
	private CardAttackPushSVo pushVo;

	protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
	}

	public override void InitData (PanelData panelData)
	{
        // This is a direct cast, so a non-CardAttackPushSVo throws InvalidCastException. A null
        // passes the cast, and the null access that follows in OnShowPanel is caught and logged.
        pushVo = (CardAttackPushSVo)panelData.data;
	}

	private GameObject attackerGo;
	private GameObject supporterGo;
	private UITexture attackerTexture;
    private UITexture supporterTexture;

    protected override void OnBindPanelElements()
	{
		attackerGo = transform.Find ("Attacker").gameObject;
		supporterGo = transform.Find ("Supporter").gameObject;
		attackerTexture = transform.Find ("Attacker/bth/HeroBigTexture").GetComponent<UITexture>();
		supporterTexture = transform.Find ("Supporter/HeroBigTexture").GetComponent<UITexture>();
	}

	protected override void OnShowPanel()
    {
        DamageVo attackDamageVo = null, supporterDamageVo = null;

		// Any exception from missing data or config is caught and logged, and whatever was already
		// set up stays in place.
		try {
	        // An entry whose card id equals mainAttackCardId becomes the attacker. Every other
	        // entry overwrites the supporter, so among several non-main entries the last one wins.
	        // The same last-wins rule applies to repeated main ids.
	        pushVo.attackSVolist.ForEach (delegate (SingleAttackSVo attackVo) {
	            if (attackVo.attackDamgeVo.cardId == pushVo.mainAttackCardId) {
	                attackDamageVo = attackVo.attackDamgeVo;
	            } else {
	                supporterDamageVo = attackVo.attackDamgeVo;
	            }
	        });

	        if (attackDamageVo != null) {
	            attackerGo.gameObject.SetActive(true);
	            attackerTexture.mainTexture = HBattleResCache.LoadIcon(attackDamageVo.Actor().actorInfo.HalfBody());
				SoundMgr.instance.PlayEffectSound (attackDamageVo.SkillCfg ().sound);
	        } else {
                attackerGo.gameObject.SetActive(false);
            }

	        if (supporterDamageVo != null) {
                supporterGo.gameObject.SetActive(true);
	            supporterTexture.mainTexture = HBattleResCache.LoadIcon(supporterDamageVo.Actor().actorInfo.HalfBody());
				SoundMgr.instance.PlayEffectSound (supporterDamageVo.SkillCfg ().sound);
	        } else {
                supporterGo.gameObject.SetActive(false);
            }
		} catch (Exception e) {
			OutLog.LogError (e.Message, e.StackTrace);
		}
    }

    protected override void OnHidePanel()
    {
        if (attackerTexture)
        {
            attackerTexture.mainTexture = null;
        }

        if (supporterTexture)
        {
            supporterTexture.mainTexture = null;
        }

        // Textures are cleared first so that UnloadUnusedAssets can free the half-body art that is
        // no longer referenced.
        Resources.UnloadUnusedAssets();
    }
}
