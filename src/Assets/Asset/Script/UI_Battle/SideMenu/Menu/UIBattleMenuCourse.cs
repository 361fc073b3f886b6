/*
 * Course tab that pages through prefabs UI_Battle/Course/PART_Course_1 to PART_Course_11 with left
 * and right buttons. Show and each valid page change load the current page into panel.
 */
using UnityEngine;

public class UIBattleMenuCourse : TabBase 
{
	private const int MIN = 1;
	private const int MAX = 11;

	private Transform panel;
	private UIButton leftBtn;
	private UIButton rightBtn;
	private int curIndex;

	public UIBattleMenuCourse(Transform mTf) : base(mTf)
	{
		panel = transform.Find("Panel");
		leftBtn = transform.Find("LorRbtn/L_Btn").GetComponent<UIButton>();
		rightBtn = transform.Find("LorRbtn/R_Btn").GetComponent<UIButton>();
		MyEventListener.Get(leftBtn.gameObject).onClick = (GameObject go) =>{  OnBtnClick(-1); };
		MyEventListener.Get(rightBtn.gameObject).onClick = (GameObject go) =>{  OnBtnClick(1); };
		curIndex = MIN;
	}

	private void OnBtnClick(int num)
	{
		curIndex += num;
		// Steps outside MIN..MAX are undone: at 11, a right click makes 12, reverts to 11 and
		// reloads nothing.
		if ( curIndex < MIN || curIndex > MAX)
		{
			curIndex -= num;
			return;
		}

		UpdateCourse();
	}
	
	public override void Show()
	{
		base.Show();
		UpdateCourse();
	}

	private void UpdateCourse()
	{
		UpdateBtnState();
		GameObject course = AssetMgr.LoadUIPrefab("UI_Battle/Course/PART_Course_" + curIndex);
		// A missing prefab keeps the previous page.
		if (course)
		{
			panel.DestroyChildren();
			panel.gameObject.AddChild(course);
		}
	}

	private void UpdateBtnState()
	{
		// At the ends only the button facing outward is hidden.
		if (curIndex <= MIN)
		{
			leftBtn.gameObject.SetActive(false);
		}
		else if (curIndex >= MAX)
		{
			rightBtn.gameObject.SetActive(false);
		}
		else
		{
			leftBtn.gameObject.SetActive(true);
			rightBtn.gameObject.SetActive(true);
		}
	}
}
