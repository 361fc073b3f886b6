/*
 * Side-menu tab wrapper whose Show and Hide toggle the wrapped GameObject, doing nothing if the
 * Transform is null or destroyed.
 */
using UnityEngine;

public class TabBase
{
	public Transform transform; 

	public TabBase(Transform mTf)
	{
		this.transform = mTf;
	}

	public virtual void Show()
	{
        if (transform)
        {
            transform.gameObject.SetActive(true);
        }
	}

	public virtual void Hide()
	{
        if (transform)
        {
            transform.gameObject.SetActive(false);
        }
	}
}
