/*
 * Shows and removes the world-view intro. Show loads the prefab under the UI root, plays its music
 * and wires its close button to GameInitRequest.SkipWeltanschauung. It returns false for a missing
 * prefab or any exception, so the caller skips straight on. Destroy removes the instance kept in
 * go.
 */
using UIFramework;
using UnityEngine;

public class WeltanschauungLogic {

    static GameObject go;

    public static bool Show() {
        try {
            GameObject weltanschauung = AssetMgr.LoadUIPrefab("UI_Login/UI_Shijieguan");
            if (weltanschauung == null) {
                return false;
            }
            go = GameObjectUtil.AddChild(Engine.Instance.uiRoot.gameObject, weltanschauung);
            go.GetComponent<BackGroundMusic>().PlayMusic();
            MyEventListener.Get(go.transform.Find("Bottom/closed").gameObject).onClick = go => {
                GameInitRequest.SkipWeltanschauung();
            };
            return true;
        } catch (System.Exception err) {
            OutLog.LogError(err.Message, err.StackTrace);
            return false;
        }
    }

    public static void Destroy() {
        GameObjectUtil.Destroy(go);
    }
}
