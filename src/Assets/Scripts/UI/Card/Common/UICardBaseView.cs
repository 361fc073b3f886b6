/*
 * Base for card panel sub-views. The constructor stores the panel and root object and then calls
 * OnBindPanelElements, before the subclass constructor body runs. UpdateData(CardVo) stores the
 * card and then calls the subclass refresh.
 */
using UnityEngine;

public abstract class UICardBaseView: IDispose {

	protected UICardPanel cardPanel;

	protected GameObject go;

    protected CardVo cardVo;

	public UICardBaseView (UICardPanel mCardPanel, GameObject mGo)
	{
		cardPanel = mCardPanel;
		go = mGo;
		OnBindPanelElements ();
	}
	protected abstract void OnBindPanelElements ();

	public void UpdateData (CardVo mCardVo , bool wantReset = true )
    {
        cardVo = mCardVo;
		UpdateData (wantReset);
	}
	protected abstract void UpdateData (bool wantReset);

	public virtual UICardBaseView ShowView(){
		GameObjectUtil.SetActive(go , true);
		return this;
	}

	public virtual void HideView(){
		GameObjectUtil.SetActive(go,false);
	}

	public virtual void Dispose ()
	{
	}
}
