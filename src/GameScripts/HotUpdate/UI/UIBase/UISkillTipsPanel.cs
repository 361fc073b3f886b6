/*
 * Shows a floating tip for one skill: formatted text, a small grid of tiles for the attack range
 * and any explosion area, and a position taken from the caller. SkillTipsVo carries the skill plus
 * an anchor point and an offset. InitData stores it, and OnShowPanel then fills the label,
 * rebuilds the tiles and moves the panel, in that order. The text and tile steps return early when
 * the skill or its config is missing.
 */
using UnityEngine;
public class SkillTipsVo
{
    public battle.HSkillInfo skillInfo;
    public Vector2 goVector;
    public Vector2 offset;

    public SkillTipsVo() { }

    public SkillTipsVo( battle.HSkillInfo skillInfo, Vector2 goVector, Vector2 offset )
    {
        this.skillInfo = skillInfo;
        this.goVector = goVector;
        this.offset = offset;
    }
}

public class UISkillTipsPanel : UIFramework.UIBasePanel
{
    private SkillTipsVo _tipsVoVo;
    private Vector2 localSize;
    private Transform tileParent;
    private GameObject prefab;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
        // No background and a Secondary panel type, as set by the framework properties.
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        localSize = transform.Find( "di" ).GetComponent<UISprite>().localSize;
        tileParent = transform.Find( "fangwei/gongji" );
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // A direct cast, so panel data of any other type throws InvalidCastException; null passes
        // through to the guards in GetContent and DrawTile.
        _tipsVoVo = ( SkillTipsVo )panelData.data;
    }

    protected override void OnShowPanel()
    {
        transform.Find( "Label" ).GetComponent<UILabel>().text = GetContent();
        DrawTile();
        SetPosition();
    }

    private void SetPosition()
    {
        var tempv3 = transform.localPosition;
        // The final position is anchor plus offset and z is kept; for example, goVector (100,50)
        // with offset (0,-80) gives (100,-30).
        tempv3.x = _tipsVoVo.goVector.x + _tipsVoVo.offset.x;
        tempv3.y = _tipsVoVo.goVector.y + _tipsVoVo.offset.y;
        transform.localPosition = tempv3;
    }

    string GetContent()
    {
        if( _tipsVoVo == null || _tipsVoVo.skillInfo == null || _tipsVoVo.skillInfo.cfgSkill == null )
        {
            return string.Empty;
        }
        var skillInfo = _tipsVoVo.skillInfo;
        var skillCfg = _tipsVoVo.skillInfo.cfgSkill;
        // A missing buff config leaves the buff name and description blank, as the last two
        // arguments show.
        var buffCfg = BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.GetCfg(skillCfg.statePlus);
        // The attack value is shown as an absolute value: atkPlus -20 at level 3 with
        // atkPlusTalent -5 gives |-20 + 3*-5| = 35. prob is scaled by 100, so 0.25 shows as 25.
        return Language.text("ui_skill_des_all",
            skillCfg.name,
            skillInfo.level,
            skillCfg.description,
            Mathf.Abs( skillCfg.atkPlus + skillInfo.level * skillCfg.atkPlusTalent ),
            skillCfg.canUseAfterMove ? Language.text( "ui_canUseAfterMove" ) : Language.text( "ui_notUseAfterMove" ),
            GetTargetDes( skillCfg.targetType ),
            skillCfg.costMp,
            skillCfg.costRage,
            skillCfg.hitCorrect,
            skillCfg.prob * 100,
            buffCfg != null ? buffCfg.name : string.Empty,
            buffCfg != null ? buffCfg.description : string.Empty );
    }

    void DrawTile()
    {
        if( _tipsVoVo == null || _tipsVoVo.skillInfo == null || _tipsVoVo.skillInfo.cfgSkill == null )
        {
            return;
        }
        // Removes the previous tiles so that showing the tip again does not stack them.
        GameObjectUtil.DestroyChildren( tileParent, false );
        var cfg = _tipsVoVo.skillInfo.cfgSkill;
        Transform tf1 = null;
        Transform tf = null;
        // With a single range cell, that tile always becomes the explosion anchor. With several
        // cells, only the tile at (0,1) becomes the anchor, and only when an explosion range
        // exists.
        if( cfg.attackRangeList.Count == 1 )
        {
            tf = CreateTile( cfg.attackRangeList[0], tileParent );
        }
        else
        {
            cfg.attackRangeList.ForEach( ( Vector2 vector2 ) =>
            {
                tf1 = CreateTile( vector2, tileParent );
                if( vector2.x == 0 && vector2.y == 1 )
                {
                    if( cfg.explodeRangeList.Count > 0 )
                    {
                        tf = tf1;
                    }
                }
            } );
        }

        if( tf != null )
        {
            // The explosion tiles go under a child widget at half alpha, so they draw
            // semi-transparent. Their positions are relative to the anchor tile, and their depth
            // is raised by one to draw above the range tiles.
            var widget = NGUITools.AddChild<UIWidget>( tf.gameObject );
            widget.alpha = 0.5f;
            cfg.explodeRangeList.ForEach( ( Vector2 rangeV ) =>
             {
                 tf = CreateTile( rangeV, widget.transform );
                 tf.GetComponent<UISprite>().spriteName = "地图_6";
                 tf.GetComponent<UISprite>().depth += 1;
             } );
        }

    }

    /// <summary>
    /// The prefab is loaded on first use and reused. Grid offsets are scaled by 20 local units, so
    /// (1,2) lands at (20,40) with z 0.
    /// </summary>
    private Transform CreateTile( Vector2 vector2, Transform parent )
    {
        if( prefab == null )
        {
            prefab = AssetMgr.LoadUIPrefab( "UI_Cards/PART_Skill_Tile" );
        }
        var go = (GameObject)GameObject.Instantiate( prefab );
        go.transform.parent = parent;
        go.transform.localPosition = vector2 * 20;
        go.transform.localScale = Vector3.one;
        return go.transform;
    }

    private string GetTargetDes( battle.ETargetType targetType )
    {
        // Target types not listed here produce an empty description.
        switch( targetType )
        {
            case battle.ETargetType.EnemySingle:
                return Language.text( "ui_skill_EnemySingle" );
            case battle.ETargetType.EnemySeveral:
                return Language.text( "ui_skill_EnemySeveral" );
            case battle.ETargetType.OurSingle:
                return Language.text( "ui_skill_OurSingle" );
            case battle.ETargetType.OurSeveral:
                return Language.text( "ui_skill_OurSeveral" );
            case battle.ETargetType.Self:
                return Language.text( "ui_skill_Self" );
            case battle.ETargetType.OurAll:
                return Language.text( "ui_skill_OurAll" );
            case battle.ETargetType.EnemyAll:
                return Language.text( "ui_skill_EnemyAll" );
            case battle.ETargetType.OurAndEnemy:
                return Language.text( "ui_skill_OurAndEnemy" );
            case battle.ETargetType.AllRandom:
                return Language.text( "ui_skill_AllRandom" );
        }
        return string.Empty;
    }
}
