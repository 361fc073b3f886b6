/*
 * Wraps the ranking arena header as a view whose UpdateView only activates its GameObject.
 */
using UnityEngine;

public class UIRankingRankView : UIBaseView
{
    internal GameObject go;

    public UIRankingRankView(GameObject go) : base(go)
    {
        this.go = go;
    }
    public override void UpdateView()
    {
        go.SetActive(true);
    }
}
