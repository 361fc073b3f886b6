/*
 * Shows one received taunt: the expression label and icon looked up by the pushed expression id,
 * plus the sender's icon texture.
 */
using UnityEngine;
using battle;

public class UIPlayerFaceItem : MonoBehaviour
{
    UILabel label;
    UISprite faceIcon;
    UITexture playerIcon;

    void Awake()
    {
        label = transform.Find("Label").GetComponent<UILabel>();
        faceIcon = transform.Find("ChatIcon").GetComponent<UISprite>();
        playerIcon = transform.Find("PlayerIcon").GetComponent<UITexture>();
    }

    public void UpdateItem(PushTauntSVo tauntSVo)
    {
        // If Awake has not cached the widgets yet, the update is skipped.
        if (label == null)
            return;
        ExpressionCfg cfg = BaseCfgHelper<ExpressionCfgHelper, ExpressionCfg>.instance.GetCfg(tauntSVo.expressionId);
        // An unknown expression id leaves the label and face as they were, but the player icon is
        // still set.
        if (cfg != null)
        {
            label.text = cfg.ChatLabel;
            faceIcon.spriteName = cfg.icon;
        }
        playerIcon.mainTexture = AssetMgr.LoadIcon(tauntSVo.icon);
    }
}
