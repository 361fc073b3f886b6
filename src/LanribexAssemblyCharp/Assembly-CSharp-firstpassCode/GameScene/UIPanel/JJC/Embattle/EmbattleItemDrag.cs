/*
 * A draggable lineup card built on UIDragDropItem. Drag start and drag end are broadcast as
 * JJC_Drag_Start and JJC_Drag_End. On release over an object whose name contains SimulationGrid_,
 * the card is moved under that cell and its CardPosVo index is set from the digits after the
 * prefix.
 */
using UnityEngine;
/// <summary>
/// 布阵可拖拽Item
/// </summary>
public class EmbattleItemDrag : UIDragDropItem
{
	/// <summary>
	/// The grid-cell name prefix; its length is also where gridIndex starts reading digits.
	/// </summary>
	private const string PARENT_NAME = "SimulationGrid_";
	/// <summary>
	/// 卡牌位置信息
	/// </summary>
	public UIJJCNetVo.CardPosVo cardPosVo
	{
		get; private set;
	}
	/// <summary>
	/// 更新数据
	/// </summary>
	/// <param name="posVo"></param>
	public void UpdateData( UIJJCNetVo.CardPosVo posVo )
	{
		// Stores the reference, so the index written on drop changes this same CardPosVo object.
		cardPosVo = posVo;
	}
	protected override void OnDragStart()
	{
		base.OnDragStart();
		MessageCenter.PostMessage( EMessage.JJC_Drag_Start );
	}
	protected override void OnDragEnd()
	{
		base.OnDragEnd();
		MessageCenter.PostMessage( EMessage.JJC_Drag_End );
	}
	/// <summary>
	/// 拖放的时候
	/// </summary>
	/// <param name="surface"></param>
	protected override void OnDragDropRelease( GameObject surface )
	{
		base.OnDragDropRelease( surface );
		//如果是在战斗格子上松手 则放置
		if ( surface != null && surface.name.Contains( PARENT_NAME ) )
		{
			// The reparent must happen before gridIndex is read on the next line, because
			// gridIndex reads the parent's name.
			transform.parent = surface.transform;
			transform.localPosition = Vector3.one;
			//设置索引
			cardPosVo.index = gridIndex;
		}
		else
		{
			// Not released on a grid cell: this code leaves the parent as it is and only resets
			// the local position.
			transform.localPosition = Vector3.one;
		}
	}

	/// <summary>
	/// For a parent named SimulationGrid_3, Substring(15) gives "3", which parses to 3. int.Parse
	/// throws if the rest of the name is not a number.
	/// </summary>
	private int gridIndex
	{
		get
		{
			//名字如，SimulationGrid_0,SimulationGrid_1
			var name = this.gameObject.transform.parent.name;
			return int.Parse( name.Substring( PARENT_NAME.Length ) );
		}
	}
}
