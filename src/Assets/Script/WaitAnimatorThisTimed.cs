/*
 * Loads a card model as a hidden child, shows its children and plays the named Animator state
 * after waitAnimatorTime, and destroys the model at destroyTime; the card is unloaded by name on
 * destroy.
 */
using UnityEngine;

public class WaitAnimatorThisTimed : MonoBehaviour {

	public float destroyTime = 3;
	public float waitAnimatorTime = 1;
	public string cardName = string.Empty;
	public string action = string.Empty;
	private float totalTime = 0;
	private bool isOut = false;
	private Transform modelTransform;
	void Start () {
		// Without a card name no model is made, so Update returns at once.
		if (string.IsNullOrEmpty(cardName))
		{
			return;
		}
		GameObject model = AssetMgr.LoadCard(cardName);
		if (model != null)
		{
			modelTransform = GameObjectUtil.AddChild(gameObject, model).transform;
			int totalChild = modelTransform.childCount;
			for (int i = 0; i < totalChild; i++)
			{
				modelTransform.GetChild(i).gameObject.SetActive(false);
			}

		}
	}
	
	void Update () {
		if (modelTransform == null)
		{
			return;
		}
		totalTime += Time.deltaTime;
		if(totalTime >= waitAnimatorTime && isOut == false)
		{
			isOut = true;
			int totalChild = modelTransform.childCount;
			for (int i = 0; i < totalChild; i++)
			{
				modelTransform.GetChild(i).gameObject.SetActive(true);
			}
			Animator animator = modelTransform.GetComponent<Animator>();
			if (animator)
			{
				animator.Play(action);
			}
		}
		// If destroyTime is below waitAnimatorTime, the model is destroyed before it is ever
		// shown.
		if(totalTime >= destroyTime)
		{
			GameObjectUtil.Destroy(modelTransform);
		}
	}
	void OnDestroy()
	{
		AssetMgr.UnloadCard(cardName);
	}
}
