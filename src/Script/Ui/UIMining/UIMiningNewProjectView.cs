/*
 * Lets the player start a mining project by picking a depth and a duration from two option groups.
 * Either choice looks up the matching sweep config and refreshes the info and consume views from
 * it. ShowView stores the target id and resets both groups to their first option; confirm checks
 * that the chosen depth is unlocked and then sends the sweep request for the stored id. HideView
 * sets the id back to -1.
 */
using UnityEngine;

public class UIMiningNewProjectView : IDispose
{
    GameObject go;
    int id;
    UIGroup SelectDepthGroup;
    UIGroup SelectTimeGroup;
    UIMiningProjectInfoView infoView;
    UIMiningConsumeView consumeView;
    MiningSweepCfg selectedCfg;

    public UIMiningNewProjectView(GameObject go)
    {
        this.go = go;
        infoView = new UIMiningProjectInfoView(GameObjectUtil.FindChild(go, "ProjectInfo"));
        consumeView = new UIMiningConsumeView(GameObjectUtil.FindChild(go, "Consume"));

        var tmpTrans = GameObjectUtil.FindChildTrans(go, "SelectDepth");

        var tmpDepth = new System.Collections.Generic.List<GameObject>();
        // Every child but one becomes an option, named Earth0 up to Earth(n-2).
        for (int i = 0; i < tmpTrans.childCount - 1; i++) {
            tmpDepth.Add(GameObjectUtil.FindChildGO(tmpTrans, "Earth" + i));
        }
        SelectDepthGroup = new UIGroup(tmpDepth, OnDepthChange, null);
        tmpDepth = new System.Collections.Generic.List<GameObject>();
        tmpTrans = GameObjectUtil.FindChildTrans(go, "SelectTime");
        for (int i = 0; i < tmpTrans.childCount - 1; i++) {
            tmpDepth.Add(GameObjectUtil.FindChildGO(tmpTrans, "Guide_MiningProject_TimeContinued" + i));
        }
        // Both groups share one callback because the config depends on both values together.
        SelectTimeGroup = new UIGroup(tmpDepth, OnDepthChange, null);

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Guide_MiningProject_ConfirmBtn")).onClick =
            (g) =>
            {
                var deep = PureSingleton<UIMiningDataMgr>.instance.GetMaxDeep();
                // A depth deeper than the player has reached shows the locked-depth line and keeps
                // the view open.
                if (selectedCfg.deep > deep) {
                    UIDialog.Show(Language.text("ui_deep_NotUnLock", BaseCfgHelper<MiningCfgHelper, MiningCfg>.instance.GetDeedLine(selectedCfg.deep)));
                    return;
                }
                UIMiningRequest.SweepMining(id, selectedCfg.id);
                HideView();
                UIWaiting.Show();
            }
        ;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "CancelBtn")).onClick =
            (g) =>
            { HideView(); }
        ;
    }

    void OnDepthChange(int index)
    {
        // The callback's index is ignored; both group values are read and made 1-based, e.g. depth
        // option 0 and time option 2 look up config (1, 3).
        selectedCfg = MiningSweepCfgHelper.instance.GetCfg(SelectDepthGroup.value + 1, SelectTimeGroup.value + 1);
        infoView.UpdateData(selectedCfg);
        consumeView.UpdateData(selectedCfg);
    }

    public void ShowView(int id)
    {
        this.id = id;
        go.SetActive(true);

        SelectDepthGroup.Change(0);
        SelectTimeGroup.Change(0);
    }

    public void HideView()
    {
        id = -1;
        go.SetActive(false);
    }

    public void Dispose()
    {
        HideView();
        if (infoView != null) {
            infoView.Dispose();
        }
        if (consumeView != null) {
            consumeView.Dispose();
        }
    }
}
