/*
 * One battle expression button. UpdateItem stores the config and shows its label and icon. A click
 * sends that expression id for our group through HBattleRequest.SendExpression.
 */
using UnityEngine;
using battle;

public class UIChatFaceItem : MonoBehaviour
{
    UILabel label;
    UISprite sprite;

    public ExpressionCfg cfg { get; private set; }
    void Awake()
    {
        label = transform.Find("Di2/Label").GetComponent<UILabel>();
        sprite = transform.Find("ChatIcon").GetComponent<UISprite>();
        // The click reads cfg when it happens, so it sends whatever config UpdateItem last set.
        MyEventListener.Get(gameObject).onClick = OnFaceItemClick;
    }

    public void UpdateItem(ExpressionCfg mCfg)
    {
        cfg = mCfg;
        label.text = cfg.ChatLabel;
        sprite.spriteName = cfg.icon;
    }

    void OnFaceItemClick(GameObject go)
    {
        HBattleRequest.SendExpression(HBattleDataMgr.instance.mapInfo.GetOurGroupId(), cfg.id);
    }
}
