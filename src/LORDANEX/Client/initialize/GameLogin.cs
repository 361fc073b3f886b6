/*
 * Plays the opening prefab under the UI root and starts a login notice update. After DestroyTime
 * milliseconds, or the first mouse click, it removes the prefab and opens the login server view.
 * isInit stops a click from triggering that a second time.
 */
using UIFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 开场跳转类
/// </summary>
public class GameLogin : MonoBehaviour {
    public int DestroyTime = 6700;
    GameObject kaichang;
    bool isInit;

    void Start() {
        // 更换登陆公告
        Engine.Instance.StartCoroutine(LoginNoticeMgr.UpdateNotice());

        GameObject obj = AssetMgr.LoadUIPrefab("UI_Login/kaichang2");
        kaichang = GameObjectUtil.AddChild(UIManager.Instance.GetUIRoot().gameObject, obj);
        TimerBaseManager<TimerManager>.instance.DoOnce(DestroyTime, DestroyThis, true);

        isInit = true;
    }

    void DestroyThis() {
        isInit = false;
        TimerBaseManager<TimerManager>.instance.RemoveHandler(DestroyThis);
        GameObjectUtil.Destroy(kaichang);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) && isInit) {
            DestroyThis();
        }
    }
}
