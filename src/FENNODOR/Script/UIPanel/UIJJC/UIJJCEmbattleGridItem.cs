/*
 * Highlights a lineup grid slot while a card is dragged. On drag start it shows one frame sprite
 * if the slot already holds a child and another if it is empty, and on drag end it clears the
 * sprite. Both handlers register with MessageCenter in Start.
 */
using UnityEngine;

public class UIJJCEmbattleGridItem : MonoBehaviour
{
	//背景精灵
	UISprite gridSprite;

	void Start ()
	{
		gridSprite = transform.GetComponent<UISprite>();
		gridSprite.spriteName = string.Empty;

		MessageCenter.AddMessage (EMessage.JJC_Drag_Start, OnItemDragStart);
		MessageCenter.AddMessage (EMessage.JJC_Drag_End, OnItemDragEnd);
	}

	void OnItemDragStart ()
	{
		if (transform.childCount > 0)
		{
			gridSprite.spriteName = "选出场位置-红框";
		} else
		{
			gridSprite.spriteName = "选出场位置-蓝框";
		}
	}

	void OnItemDragEnd ()
	{
		gridSprite.spriteName = string.Empty;
	}
}
