/*
 * One row of the mining field grid. Binding wraps each "PART_Field" child as a UIMiningFieldItem
 * and renames it with a grid-wide field number. UpdateItem renames the fields again for the row's
 * current index and refreshes each one with its row and absolute position. The first row bound
 * also records the row length in UIMiningDataMgr.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMiningRulerItem : GridPartItem,IDispose
{
    internal List<UIMiningFieldItem> LineField = new List<UIMiningFieldItem>();
    private UIMiningPanel miningPanel;
    private UILabel LineNum;

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params  object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        this.LineNum = GameObjectUtil.FindChildComponent<UILabel>(go, "LineNum");
        miningPanel = parent as UIMiningPanel;
        Transform list = GameObjectUtil.FindChildTrans(go, "FieldList");
        for (int i = 0; i < list.childCount; i++)
        {
            var g = GameObjectUtil.FindChildGO(list, "PART_Field" + i);
            // The grid-wide number is the row index times the fields per row, plus the column. For
            // example, row 2 with 5 fields per row names column 3 Guide_Mining_Field13.
            g.name = "Guide_Mining_Field" + (index * list.childCount + i);
            LineField.Add(new UIMiningFieldItem(g, miningPanel));
        }
        // LineLength is set only while it is still zero, so the first row bound fixes the value
        // for all later numbering.
        if (PureSingleton<UIMiningDataMgr>.instance.LineLength == 0)
            PureSingleton<UIMiningDataMgr>.instance.LineLength = LineField.Count;
    }

    public override void UpdateItem(object itemData)
    {
        for (int i = 0; i < LineField.Count; i++)
        {
            // Uses the stored LineLength rather than this row's own count. The names therefore
            // match the bind-time numbering as long as every row has the same length.
            LineField[i].go.name = "Guide_Mining_Field" + (index * PureSingleton<UIMiningDataMgr>.instance.LineLength + i);
        }

        LineNum.text = (index + 1).ToString();
        var num = LineField.Count;
        for (int i = 0; i < num; i++)
        {
            LineField[i].RefreshInit(index, index * num + i);
        }
    }
    public void Dispose()
    {
        LineField.ForEach(a => a.Dispose());
    }
}
