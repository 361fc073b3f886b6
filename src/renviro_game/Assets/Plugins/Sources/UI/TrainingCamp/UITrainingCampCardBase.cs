/*
 * Fills one card slot (frame sprite, icon texture and a "LV n" label) from a CardVo, a CardCfg or
 * a MonsterCfg. The constructor looks up the three child widgets once. Every UpdateData overload
 * re-activates the slot, so callers fill the used slots first and then hide the rest. Dispose
 * drops the icon texture reference.
 */
using UnityEngine;

public class UITrainingCampCardBase : IDispose
{
    internal GameObject go;

    protected UISprite Kuang;

    protected UITexture Image;

    protected UILabel Level;

    public UITrainingCampCardBase(GameObject go)
    {
        this.go = go;
        this.Kuang = GameObjectUtil.FindChildComponent<UISprite>(go, "Kuang");
        this.Image = GameObjectUtil.FindChildComponent<UITexture>(go, "Kuang/Image");
        this.Level = GameObjectUtil.FindChildComponent<UILabel>(go, "Level/Label");
    }

    public virtual void UpdateData(CardVo card)
    {
        this.go.SetActive(true);
        this.Kuang.spriteName = card.stageIconBg;
        this.Image.mainTexture = AssetMgr.LoadIcon(card.cfg.icon);
        this.Level.text = "LV " + card.level;
    }

    public virtual void UpdateData(CardCfg card)
    {
        this.go.SetActive(true);
        this.Kuang.spriteName = card.stageIconBg;
        this.Image.mainTexture = AssetMgr.LoadIcon(card.icon);
        // A CardCfg carries no level of its own, so a card shown from its config always reads
        // level 1.
        this.Level.text = "LV 1";
    }

    public virtual void UpdateData(MonsterCfg monster)
    {
        this.go.SetActive(true);
        this.Kuang.spriteName = monster.stageIconBg;
        this.Image.mainTexture = AssetMgr.LoadIcon(monster.icon);
        this.Level.text = "LV " + monster.level;
    }

    public void Dispose()
    {
        if (this.Image)
        {
            this.Image.mainTexture = null;
        }
    }
}
