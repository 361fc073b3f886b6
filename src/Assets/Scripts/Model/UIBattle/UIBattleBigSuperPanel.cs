/*
 * Shows the single-attacker cut-in. It finds the main attacker's damage entry in the pushed
 * CardAttackPushSVo, loads its half-body art and plays its skill sound, then clears the texture on
 * hide. The logic class adds no behavior.
 */
using UnityEngine;
using System;
using battle;
using UIFramework;

public class UIBattleBigSuperLogic : UIBaseLogic<UIBattleBigSuperPanel>
{
    protected override void InitPanel()
    {
    }
}

public class UIBattleBigSuperPanel : UIBasePanel
{
	private CardAttackPushSVo pushVo;
	private UITexture attackerTexture;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
		m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
	}

	public override void InitData (PanelData panelData)
	{
		// A direct cast: the data has to be a CardAttackPushSVo, or the cast throws.
		pushVo = (CardAttackPushSVo)panelData.data;
	}

	protected override void OnBindPanelElements()
	{
		attackerTexture = transform.Find ("Attacker/HeroBigTexture").GetComponent<UITexture>();
	}

	protected override void OnShowPanel()
    {
        DamageVo attackDamageVo = null;
		try {
	        // The last entry matching mainAttackCardId wins. If none matches, no sound plays and
	        // the texture is not set, so after an earlier hide it stays null.
	        pushVo.attackSVolist.ForEach (delegate(SingleAttackSVo attackVo) {
	            if (attackVo.attackDamgeVo.cardId == pushVo.mainAttackCardId) {
	                attackDamageVo = attackVo.attackDamgeVo;
	            }
	        });

	        if (attackDamageVo != null) {
	            attackerTexture.mainTexture = HBattleResCache.LoadIcon(attackDamageVo.Actor().actorInfo.HalfBody());
				SoundMgr.instance.PlayEffectSound (attackDamageVo.SkillCfg ().sound);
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

		// Clearing the texture reference first lets UnloadUnusedAssets release the art.
		Resources.UnloadUnusedAssets();
    }
}
