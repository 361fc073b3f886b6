/*
 * Runs the startup resource check once and then hands control back. StartLoad initialises settings
 * and creates a GameLoad object holding the callback. Start then runs the update coroutine: it
 * shows the loading view, fetches the resource URL, processes the update and polls checkFinish
 * once per frame. Then it loads the configs, hides the loading view, calls the callback and
 * destroys its own object.
 */
using UIFramework;
using UnityEngine;


public class GameLoad : MonoBehaviour {


    public delegate void CheckFileFinish();
    private CheckFileFinish OnCheckFileFinish;
    private string yes = "ui_Confirm";
    private string no = "ui_No_Notnow";

    void Start()
    {
        // Kept across scene loads so the coroutine chain is not cut off before the callback runs.
        DontDestroyOnLoad(gameObject);
        StartCoroutine(CoroutineUpdateRes());
    }
    private static GameLoad instance;
    public static void StartLoad(CheckFileFinish onCheckFileFinish)
    {
        GameInitMgr.Init();
        GameObject go = new GameObject("GameLoad");
        instance = go.AddComponent<GameLoad>();
        instance.OnCheckFileFinish = onCheckFileFinish;
        SettingData.InitSystemSet();
    }

    System.Collections.IEnumerator CoroutineUpdateRes()
    {
        ResInitMgr.init();

        // 正在获取数据界面
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Loading);

        yield return ResInitMgr.GetOSSUrl();

        yield return ResInitMgr.ProcessUpate();
        while(true)
        {
            yield return null;
            if (ResInitMgr.checkFinish())
            {
                break;
            }
        }
        StopCoroutine(CoroutineUpdateRes());
        yield return LoadConfig();

    }

    System.Collections.IEnumerator LoadConfig()
    {
        yield return StartCoroutine(ConfigMgr.Init());
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Loading);
        if (OnCheckFileFinish != null)
        {
            OnCheckFileFinish();
            // Cleared after the call so the callback can fire at most once.
            OnCheckFileFinish = null;
        }
        Destroy(instance.gameObject);
    }
}
