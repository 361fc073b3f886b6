/*
 * Describes a scripted battle plot. A PlotCfg keyed by its string id holds an ordered list of
 * PlotCfgStep actions, and each step carries the parameters for its plot type. GetCfgDic indexes
 * the steps by stepId for lookup. PlotDialogueVo bundles an actor, a step and a handler for a
 * dialogue.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
/// <summary> 战斗剧情配置文件 </summary>
public class PlotCfg : ICfg
{
	public string id;//心碎江湖 key
	public string roleIdList = "116,116";//玩家身份Id  1诸葛贤 2女侠
	
	public List<PlotCfgStep> stepList = new List<PlotCfgStep>();
	
	/// <summary>
	/// Built on the first GetCfgDic call and kept, so steps added to stepList afterwards are not
	/// indexed.
	/// </summary>
	private Dictionary<int, PlotCfgStep> _dic;
	
	public string GetKey()
	{
		return id;
	}

	public void Init()
	{
	}

	public Dictionary<int, PlotCfgStep> GetCfgDic()
	{
		if (_dic == null)
		{
			_dic = new Dictionary<int, PlotCfgStep>();
			// Dictionary.Add throws on a duplicate stepId, so step ids within one plot must
			// differ.
			stepList.ForEach(cfgStep => { _dic.Add(cfgStep.stepId, cfgStep); });
		}

		return _dic;
	}
}

public class PlotCfgStep
{
	public int stepId = 1;//标记id 整形
	public string value = string.Empty;//行动参数
	public EPlotType plotType;//行动类型 
	
	public int delayTime;//步骤延迟时间 
	public int modelId;//创建模型Id
	public int alpha;//模型透明度0~100
	public string modelAlias = string.Empty;//模型别名(区分唯一)
	public string targetAlias = string.Empty;//目标模型别名(区分唯一)
	public int skillDamage;//技能造成伤害
	public int x;//移动x位置
	public int y;//移动y位置
	public int d;//方向 参考moveUtil 编辑器观察
	public string narratageName = string.Empty;//旁白人物名字
	public string narratageIcon = string.Empty;//旁白人物头像
	public bool cameraFocus = true;//摄像机追踪当前模型
	public string background = string.Empty;//对话框背景
	public bool isLeft = true;//对话气泡方向
	public EPlotBaseValue baseValueType;//基础值

	public string StepText()
	{
		// Gives a one-line label. For example, step 3 of type 机甲移动 with modelAlias "a" reads "3
		// 机甲移动 a"; types outside CardMark's list end with an empty alias.
		return stepId + " " + plotType + " " + CardMark();
	}

	public Vector2 vector2()
	{
		return new Vector2(x, y);
	}

	public bool HasNarratageName()
	{
		// True only when both the name and the icon are non-empty.
		return  !string.IsNullOrEmpty(narratageName) && !string.IsNullOrEmpty(narratageIcon);
	}

	string CardMark()
	{
		// Returns modelAlias for the eleven listed plot types and an empty string for any other
		// type.
		switch (plotType)
		{
			case EPlotType.创建机甲:
			case EPlotType.删除机甲:
            case EPlotType.机甲移动:
            case EPlotType.改变方向:
            case EPlotType.使用技能:
            case EPlotType.添加Buff:
            case EPlotType.移除Buff:
            case EPlotType.卡牌对话:
            case EPlotType.传送机甲:
            case EPlotType.播放动作:
            case EPlotType.完全恢复:
				return modelAlias;
		}
		
		return string.Empty;
	}
}

public class PlotDialogueVo
{
	public HBattleActorInfo actorInfo;
	public PlotCfgStep cfgStep;
	public Handler handler;

	public PlotDialogueVo(HBattleActorInfo mActorInfo, PlotCfgStep mCfgStep, Handler mHandler)
	{
		actorInfo = mActorInfo;
		cfgStep = mCfgStep;
		handler = mHandler;
	}
}
}
