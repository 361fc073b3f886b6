/*
 * One row of the score ranking list, showing the player's rank title and score. It can be bound
 * through the GameObject constructor, or through the empty constructor followed by
 * OnBindItemElements, the GridPartItem override. That override also binds the widget from the didi
 * child. Both update methods write the same two labels.
 */
using UnityEngine;

public class UIActivityScoreRankItem : GridPartItem, IDispose
{
    UILabel NameLabel;
    UILabel PointsLabel;

    public UIActivityScoreRankItem()
    {

    }

    public UIActivityScoreRankItem(GameObject go)
    {
        NameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NameLabel");
        PointsLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "PointsLabel");
    }

    public void UpdateItem(UIActivityScoreRankVo data)
    {
        NameLabel.text = UIActivityUtil.GetScoreRankTitle(data.rank, data.playerName);
        PointsLabel.text = data.score.ToString();
    }

    /// <summary>
    /// 应该只负责初始化 元素 逻辑控制由逻辑类型负责
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        widget = GameObjectUtil.FindChildComponent<UIWidget>(go, "didi");
        NameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NameLabel");
        PointsLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "PointsLabel");
    }

    public override void UpdateItem(object itemData)
    {
        // The cast expects each entry to be a UIActivityScoreRankVo. The treasure panel fills its
        // list only with such entries.
        UIActivityScoreRankVo data = (UIActivityScoreRankVo)itemData;
        NameLabel.text = UIActivityUtil.GetScoreRankTitle(data.rank, data.playerName);
        PointsLabel.text = data.score.ToString();
    }

    public void Dispose()
    {
    }
}
