/*
 * Groups three passes and a chest for zone index n: the passes get indexes 3n+1 to 3n+3 and the
 * chest gets 3n+3. UpdateData reads current progress and opened boxes from UITrainingCampDataMgr,
 * refreshes each pass and sets the chest state.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UITrainingCampZone
{
    internal GameObject go;

    private UITrainingCampBox Chest;

    internal int CurIndex;

    internal List<UITrainingCampPass> passList = new List<UITrainingCampPass>();

    public UITrainingCampZone(GameObject go, int index)
    {
        this.go = go;
        this.CurIndex = index;
        this.passList.Add(new UITrainingCampPass(GameObjectUtil.FindChild(go, "First"), index * 3 + 1));
        this.passList.Add(new UITrainingCampPass(GameObjectUtil.FindChild(go, "Second"), index * 3 + 2));
        this.passList.Add(new UITrainingCampPass(GameObjectUtil.FindChild(go, "Third"), index * 3 + 3));
        this.Chest = new UITrainingCampBox(GameObjectUtil.FindChild(go, "Chest"), index * 3 + 3);
    }

    public void UpdateData()
    {
        int myIndex = PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.currIndex;
        List<int> getedBox = PureSingleton<UITrainingCampDataMgr>.instance.trainingInfo.getedBox;
        this.passList.ForEach(delegate(UITrainingCampPass a)
        {
            a.UpdateItem(myIndex);
        });
        int num = (this.CurIndex + 1) * 3;
        // The state is 0 before the zone's last pass is reached, 1 when it is reached but the
        // chest is unopened, and 2 when opened. Example: zone 1 checks box 6; currIndex 7 with 6
        // not in getedBox gives 1.
        TrainingCampBoxState state = (TrainingCampBoxState)((myIndex >= num) ? ((!getedBox.Contains(num)) ? 1 : 2) : 0);
        this.Chest.UpdateState(state);
    }
}
