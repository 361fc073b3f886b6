/*
 * Shows the player's cooking level, base success rate and exp progress from the CookLevelCfg row
 * for the current cook level, plus an optional bonus percent beside the rate.
 */
using UnityEngine;

public class UICookInfoView {
    private UILabel InfoLevel;
    private UILabel SuccessP;
	private UILabel AddP;
	private UISprite proBar;
    private UILabel proText;

    public UICookInfoView(GameObject go)
    {
        InfoLevel = GameObjectUtil.FindChildComponent<UILabel>(go, "ProjnameLabel");
        SuccessP = GameObjectUtil.FindChildComponent<UILabel>(go, "SuccessP");
        AddP = GameObjectUtil.FindChildComponent<UILabel>(go, "SuccessP/AddP");
        proBar = GameObjectUtil.FindChildComponent<UISprite>(go, "jindu/tiao");
        proText = GameObjectUtil.FindChildComponent<UILabel>(go, "jindu/jinduLabel");
    }

    public void UpdateView()
    {
        var cfg = BaseCfgHelper<CookLevelCfgHelper, CookLevelCfg>.instance.GetCfg(PlayerData.playerVo.cookLevel);

        InfoLevel.text = Language.text("ui_workshop_cookLevel", cfg.id);
        // The rate is stored in hundredths: 7550 displays as 75.5%.
        SuccessP.text = cfg.successrate / 100f + "%";
        AddP.text = string.Empty;
        // The float cast avoids integer division: 30 exp of 120 needed gives a fill of 0.25
        // instead of 0.
        proBar.fillAmount = (float)PlayerData.playerVo.cookexp / cfg.needExp;
        proText.text = TextUtil.GetProgressText(PlayerData.playerVo.cookexp, cfg.needExp);
    }

    public void SetAddPercent(float per)
    {
        // A zero or negative bonus leaves the label blank.
        AddP.text = per <= 0 ? string.Empty : string.Format("+{0}%", per);
    }
}
