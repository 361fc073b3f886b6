/*
 * Runnable plot editor component. After GameLoad finishes, LoadFinish waits for the plot data of
 * MapId, runs the inherited OnStart, then wires the hide, play, stop, load and create buttons.
 * Update records the ground point under a left click and OnGUI prints it. Loading replaces plotCfg
 * and its id dictionary and rebuilds the step popup, while play and stop hand the current plotCfg
 * to HBattlePlotMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using battle;

/// <summary>
/// 编辑文件部分
/// </summary>
public class UIPlotEditFile : UIPlotEditData 
{
    /// <summary>
    /// Static reference set in Awake; the last instance to wake wins.
    /// </summary>
    public static UIPlotEditFile instance;
    private int clickX;
    private int clickY;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        GameLoad.StartLoad(() =>
        {
            StartCoroutine(LoadFinish());
        });
    }

    private IEnumerator LoadFinish()
    {
        yield return StartCoroutine(HBattleLoadMgr.PlotLoad(MapId));
        OnStart();

        MyEventListener.Get(transform.Find("HideButton").gameObject).onClick = OnHideButton;
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/PlayButton").gameObject).onClick = OnPlayButton;
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/PlayButton/StopButton").gameObject).onClick = OnStopButton;
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/PlayButton/LoadButton").gameObject).onClick = OnLoadPlot;
        MyEventListener.Get(transform.Find("Content/Scroll View/Grid/CreateButton").gameObject).onClick = OnCreatePlot;
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(new Vector2(20, -4), new Vector2(100, 20)), string.Format("X:{0}, Y:{1}", clickX, clickY));
    }

    // 更新
    protected override void Update()
    {
        // Clicks over NGUI widgets are ignored.
        if (UICamera.isOverUI)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0)) 
        {
            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(myRay, out hit, 1000))
            {
                // The ray reaches 1000 units, and hit coordinates are truncated and shifted by
                // one: a hit at x 3.7, z 5.2 shows X:4, Y:6.
                clickX = (int)hit.point.x + 1;
                clickY = (int)hit.point.z + 1;
            }
        }
    }

    private void OnHideButton(GameObject go)
    {
        _Content.SetActive(!_Content.activeSelf);
    }

    private void OnLoadPlot(GameObject go)
    {
        // A null result still overwrites plotCfg but leaves the dictionary and popup as they were.
        plotCfg = BaseCfgHelper<PlotCfgHelper, PlotCfg>.instance.GetEditorCfg(_FileNameLabel.text);
        if (plotCfg != null)
        {
            plotCfgDictionary = plotCfg.GetCfgDic();
            InitOrderPopupList();
        }
    }

    protected override void SaveToLocal()
    {
    }

    private void OnPlayButton(GameObject go)
    {
        HBattlePlotMgr.instance.StartPlot(plotCfg);
    }

    private void OnStopButton(GameObject go)
    {
        HBattlePlotMgr.instance.StopEditorPlot();
    }

    private void OnCreatePlot(GameObject go)
    {
    }
}
