/*
 * Base component for a plot-step editor panel. OnStart must be called from outside, because Unity
 * does not invoke a method by that name. It looks up the input widgets under Content/Scroll
 * View/Grid. It then records the row object for each ePlotItem in goList and fills activeItemList
 * with the rows that each EPlotType uses. Steps live in plotCfg, and maxOrder reads their count.
 * Subclasses extend OnStart and the empty Update hook.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

public class UIPlotEditBase : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it, and a value set in the Inspector replaces the default of 1.
    /// </summary>
    public int MapId = 1;
    protected GameObject _Content;
    protected UIGrid _Grid;
    protected UIInput _OurCardIdList;
    protected UILabel _FileNameLabel;
    protected UIPopupList _OrderList;
    protected UIInput _AddInsertLabel;
    /// <summary>
    /// Taken from the InsertInput under SaveOrderButton, not AddOrderButton.
    /// </summary>
    protected UIInput _RemoveInsertLabel;
    protected UIPopupList _OrderTypeList;
    protected UIInput _ModelIDLabel;
    protected UIInput _ModelMarkLabel;
    protected UIInput _NarratageNameLabel;
    protected UIInput _NarratageIconLabel;
    protected UIInput _TargetModelMarkLabel;
    protected UIToggle _CameraFocusLabel;
    protected UIInput _SkillDamageLabel;
    protected UIPopupList _BaseValueTypeList;
    protected UIInput _ValueLabel;
    /// <summary>
    /// X and Y sit together under the XY row, which goList stores as the single PosXY item.
    /// </summary>
    protected UIInput _XLabel;
    protected UIInput _YLabel;
    protected UIInput _DLabel;
    protected UIInput _DelayTimeLabel;
    protected UIInput _Background;
    protected UIInput _Alpha;
    protected UIToggle _IsLeft;

    /// <summary>
    /// Maps each editable item to its whole row object, not to the input inside it. OnStart fills
    /// it with 15 entries. Dictionary.Add throws ArgumentException on a duplicate key, so OnStart
    /// can run only once per instance.
    /// </summary>
    protected Dictionary<ePlotItem, GameObject> goList = new Dictionary<ePlotItem, GameObject>();
    /// <summary>
    /// For each step type, lists the rows that type uses, in insertion order. OnStart fills it, and
    /// calling OnStart a second time would throw, just as with goList.
    /// </summary>
    protected Dictionary<EPlotType, List<ePlotItem>> activeItemList = new Dictionary<EPlotType, List<ePlotItem>>();

    protected PlotCfg plotCfg = new PlotCfg();
    /// <summary>
    /// Null until other code assigns it.
    /// </summary>
    protected PlotCfgStep CurPlotCfgStep;
    protected Dictionary<int, PlotCfgStep> plotCfgDictionary = new Dictionary<int, PlotCfgStep>();

    protected virtual void OnStart()
    {
        // Transform.Find returns null when a path does not match. Reading .gameObject or calling
        // GetComponent on that null throws NullReferenceException, so every path below must match
        // the panel hierarchy exactly.
        _Content = transform.Find("Content").gameObject;
        _Grid = transform.Find("Content/Scroll View/Grid").GetComponent<UIGrid>();
        // Each widget is the Input, PopupList or CheckBox child of a row. The row objects
        // themselves are stored separately in goList.
        _OurCardIdList = transform.Find("Content/Scroll View/Grid/OurCardList/Input").GetComponent<UIInput>();
        _FileNameLabel = transform.Find("Content/Scroll View/Grid/CreateButton/FileName/Label").GetComponent<UILabel>();
        _OrderList = transform.Find("Content/Scroll View/Grid/OrderList/PopupList").GetComponent<UIPopupList>();
        _AddInsertLabel = transform.Find("Content/Scroll View/Grid/AddOrderButton/InsertInput").GetComponent<UIInput>();
        _RemoveInsertLabel = transform.Find("Content/Scroll View/Grid/SaveOrderButton/InsertInput").GetComponent<UIInput>();
        _OrderTypeList = transform.Find("Content/Scroll View/Grid/OrderType/PopupList").GetComponent<UIPopupList>();
        _BaseValueTypeList = transform.Find("Content/Scroll View/Grid/BaseValueType/PopupList").GetComponent<UIPopupList>();
        _ModelIDLabel = transform.Find("Content/Scroll View/Grid/ModelID/Input").GetComponent<UIInput>();
        _ModelMarkLabel = transform.Find("Content/Scroll View/Grid/ModelMark/Input").GetComponent<UIInput>();
        _TargetModelMarkLabel = transform.Find("Content/Scroll View/Grid/TargetModelMark/Input").GetComponent<UIInput>();
        _NarratageNameLabel = transform.Find("Content/Scroll View/Grid/NarratageName/Input").GetComponent<UIInput>();
        _NarratageIconLabel = transform.Find("Content/Scroll View/Grid/NarratageIcon/Input").GetComponent<UIInput>();
        _CameraFocusLabel = transform.Find("Content/Scroll View/Grid/CameraFocus/CheckBox").GetComponent<UIToggle>();
        _SkillDamageLabel = transform.Find("Content/Scroll View/Grid/SkillDamage/Input").GetComponent<UIInput>();
        _ValueLabel = transform.Find("Content/Scroll View/Grid/Value/Input").GetComponent<UIInput>();
        _XLabel = transform.Find("Content/Scroll View/Grid/XY/X/Input").GetComponent<UIInput>();
        _YLabel = transform.Find("Content/Scroll View/Grid/XY/Y/Input").GetComponent<UIInput>();
        _DLabel = transform.Find("Content/Scroll View/Grid/D/Input").GetComponent<UIInput>();
        _DelayTimeLabel = transform.Find("Content/Scroll View/Grid/DelayTime/Input").GetComponent<UIInput>();
        _Background = transform.Find("Content/Scroll View/Grid/Background/Input").GetComponent<UIInput>();
        _Alpha = transform.Find("Content/Scroll View/Grid/Alpha/Input").GetComponent<UIInput>();
        _IsLeft = transform.Find("Content/Scroll View/Grid/IsLeft/CheckBox").GetComponent<UIToggle>();

        // The keys are the rows' parent objects, one per ePlotItem. PosXY maps to the XY parent
        // that holds both the X and Y inputs.
        goList.Add(ePlotItem.ModelId, transform.Find("Content/Scroll View/Grid/ModelID").gameObject);
        goList.Add(ePlotItem.BaseValueType, transform.Find("Content/Scroll View/Grid/BaseValueType").gameObject);
        goList.Add(ePlotItem.Value, transform.Find("Content/Scroll View/Grid/Value").gameObject);
        goList.Add(ePlotItem.ModelMark, transform.Find("Content/Scroll View/Grid/ModelMark").gameObject);
        goList.Add(ePlotItem.TargetModelMark, transform.Find("Content/Scroll View/Grid/TargetModelMark").gameObject);
        goList.Add(ePlotItem.SkillDamage, transform.Find("Content/Scroll View/Grid/SkillDamage").gameObject);
        goList.Add(ePlotItem.NarratageName, transform.Find("Content/Scroll View/Grid/NarratageName").gameObject);
        goList.Add(ePlotItem.NarratageIcon, transform.Find("Content/Scroll View/Grid/NarratageIcon").gameObject);
        goList.Add(ePlotItem.CameraFocus, transform.Find("Content/Scroll View/Grid/CameraFocus").gameObject);
        goList.Add(ePlotItem.PosXY, transform.Find("Content/Scroll View/Grid/XY").gameObject);
        goList.Add(ePlotItem.D, transform.Find("Content/Scroll View/Grid/D").gameObject);
        goList.Add(ePlotItem.DelayTime, transform.Find("Content/Scroll View/Grid/DelayTime").gameObject);
        goList.Add(ePlotItem.BackGround, transform.Find("Content/Scroll View/Grid/Background").gameObject);
        goList.Add(ePlotItem.Alpha, transform.Find("Content/Scroll View/Grid/Alpha").gameObject);
        goList.Add(ePlotItem.IsLeft, transform.Find("Content/Scroll View/Grid/IsLeft").gameObject);

        // Only 创建机甲 uses ModelId. For example, it uses six rows: ModelId, ModelMark, CameraFocus,
        // PosXY, D and DelayTime.
        activeItemList.Add(EPlotType.创建机甲, new List<ePlotItem>());
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.ModelId);
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.PosXY);
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.D);
        activeItemList[EPlotType.创建机甲].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.删除机甲, new List<ePlotItem>());
        activeItemList[EPlotType.删除机甲].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.删除机甲].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.删除机甲].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.显示机甲, new List<ePlotItem>());
        activeItemList[EPlotType.显示机甲].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.显示机甲].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.显示机甲].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.机甲移动, new List<ePlotItem>());
        activeItemList[EPlotType.机甲移动].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.机甲移动].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.机甲移动].Add(ePlotItem.PosXY);
        activeItemList[EPlotType.机甲移动].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.改变方向, new List<ePlotItem>());
        activeItemList[EPlotType.改变方向].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.改变方向].Add(ePlotItem.D);
        activeItemList[EPlotType.改变方向].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.播放动作, new List<ePlotItem>());
        activeItemList[EPlotType.播放动作].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.播放动作].Add(ePlotItem.Value);
        activeItemList[EPlotType.播放动作].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.播放特效, new List<ePlotItem>());
        activeItemList[EPlotType.播放特效].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.播放特效].Add(ePlotItem.Value);
        activeItemList[EPlotType.播放特效].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.播放特效].Add(ePlotItem.PosXY);
        activeItemList[EPlotType.播放特效].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.删除特效, new List<ePlotItem>());
        activeItemList[EPlotType.删除特效].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.删除特效].Add(ePlotItem.Value);
        activeItemList[EPlotType.删除特效].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.播放声音, new List<ePlotItem>());
        activeItemList[EPlotType.播放声音].Add(ePlotItem.Value);
        activeItemList[EPlotType.播放声音].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.播放背景音乐, new List<ePlotItem>());
        activeItemList[EPlotType.播放背景音乐].Add(ePlotItem.Value);
        activeItemList[EPlotType.播放背景音乐].Add(ePlotItem.DelayTime);
        
        // 屏幕震动 uses only the DelayTime row.
        activeItemList.Add(EPlotType.屏幕震动, new List<ePlotItem>());
        activeItemList[EPlotType.屏幕震动].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.相机聚焦, new List<ePlotItem>());
        activeItemList[EPlotType.相机聚焦].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.相机聚焦].Add(ePlotItem.PosXY);
        activeItemList[EPlotType.相机聚焦].Add(ePlotItem.DelayTime);

        // 卡牌对话 has no DelayTime row. The same holds for 剧情旁白, 使用技能, 触发引导, 改变天气特效 and 恢复原天气特效.
        // Every other type includes DelayTime.
        activeItemList.Add(EPlotType.卡牌对话, new List<ePlotItem>());
        activeItemList[EPlotType.卡牌对话].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.卡牌对话].Add(ePlotItem.Value);
        activeItemList[EPlotType.卡牌对话].Add(ePlotItem.CameraFocus);
        // BackGround and Alpha appear only in 卡牌对话, 剧情旁白 and 黑屏文字.
        activeItemList[EPlotType.卡牌对话].Add(ePlotItem.BackGround);
        activeItemList[EPlotType.卡牌对话].Add(ePlotItem.Alpha);

        activeItemList.Add(EPlotType.剧情旁白, new List<ePlotItem>());
        // NarratageName, NarratageIcon and IsLeft appear only in 剧情旁白.
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.NarratageName);
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.NarratageIcon);
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.Value);
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.BackGround);
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.Alpha);
        activeItemList[EPlotType.剧情旁白].Add(ePlotItem.IsLeft);

        activeItemList.Add(EPlotType.黑屏文字, new List<ePlotItem>());
        activeItemList[EPlotType.黑屏文字].Add(ePlotItem.Value);
        activeItemList[EPlotType.黑屏文字].Add(ePlotItem.DelayTime);
        activeItemList[EPlotType.黑屏文字].Add(ePlotItem.BackGround);
        activeItemList[EPlotType.黑屏文字].Add(ePlotItem.Alpha);

        activeItemList.Add(EPlotType.传送机甲, new List<ePlotItem>());
        activeItemList[EPlotType.传送机甲].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.传送机甲].Add(ePlotItem.PosXY);
        activeItemList[EPlotType.传送机甲].Add(ePlotItem.D);
        activeItemList[EPlotType.传送机甲].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.传送机甲].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.使用技能, new List<ePlotItem>());
        activeItemList[EPlotType.使用技能].Add(ePlotItem.ModelMark);
        // TargetModelMark and SkillDamage appear only in 使用技能.
        activeItemList[EPlotType.使用技能].Add(ePlotItem.TargetModelMark);
        activeItemList[EPlotType.使用技能].Add(ePlotItem.SkillDamage);
        activeItemList[EPlotType.使用技能].Add(ePlotItem.Value);
        activeItemList[EPlotType.使用技能].Add(ePlotItem.CameraFocus);

        activeItemList.Add(EPlotType.添加Buff, new List<ePlotItem>());
        activeItemList[EPlotType.添加Buff].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.添加Buff].Add(ePlotItem.Value);
        activeItemList[EPlotType.添加Buff].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.添加Buff].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.移除Buff, new List<ePlotItem>());
        activeItemList[EPlotType.移除Buff].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.移除Buff].Add(ePlotItem.Value);
        activeItemList[EPlotType.移除Buff].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.移除Buff].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.改变基础数值, new List<ePlotItem>());
        activeItemList[EPlotType.改变基础数值].Add(ePlotItem.ModelMark);
        // BaseValueType appears only in 改变基础数值.
        activeItemList[EPlotType.改变基础数值].Add(ePlotItem.BaseValueType);
        activeItemList[EPlotType.改变基础数值].Add(ePlotItem.Value);
        activeItemList[EPlotType.改变基础数值].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.改变基础数值].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.完全恢复, new List<ePlotItem>());
        activeItemList[EPlotType.完全恢复].Add(ePlotItem.ModelMark);
        activeItemList[EPlotType.完全恢复].Add(ePlotItem.CameraFocus);
        activeItemList[EPlotType.完全恢复].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.触发引导, new List<ePlotItem>());
        activeItemList[EPlotType.触发引导].Add(ePlotItem.Value);

        activeItemList.Add(EPlotType.设置自动战斗, new List<ePlotItem>());
        activeItemList[EPlotType.设置自动战斗].Add(ePlotItem.Value);
        activeItemList[EPlotType.设置自动战斗].Add(ePlotItem.DelayTime);

        activeItemList.Add(EPlotType.改变天气特效, new List<ePlotItem>());
        activeItemList[EPlotType.改变天气特效].Add(ePlotItem.Value);

        // The entry exists but stays empty, so a lookup for this type succeeds and returns no
        // rows. An EPlotType with no entry at all would make the indexer throw
        // KeyNotFoundException.
        activeItemList.Add(EPlotType.恢复原天气特效, new List<ePlotItem>());
    }

    /// <summary>
    /// Empty hook. Because it is declared here, Unity calls it every frame, and subclasses override
    /// it to add per-frame work.
    /// </summary>
    protected virtual void Update()
    {
    }

    /// <summary>
    /// Read from stepList.Count on every access and never stored, so it follows each insert or
    /// removal in plotCfg.
    /// </summary>
    protected int maxOrder
    {
        get { return plotCfg.stepList.Count; }
    }
}
