/*
 * Starts an asynchronous scene load and calls the stored callback once the load is done. Update
 * must be called repeatedly for the callback to fire.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 异步加载场景，加载完成后在Update中回调
/// </summary>
public class LoadLevelMgr : PureSingleton<LoadLevelMgr>
{
    AsyncOperation operation;
    Handler onDone;

    public void LoadLevelAsync(string sceneName, Handler onDone)
    {
        // A second call replaces both the pending operation and its callback.
        this.onDone = onDone;
        operation = SceneManager.LoadSceneAsync(sceneName);
    }

    public void Update()
    {
        if (operation == null || !operation.isDone) return;
        operation = null;
        Handler done = onDone;
        // The callback is cleared before it runs, so a new load started inside it keeps its own
        // callback.
        onDone = null;
        if (done != null)
        {
            done();
        }
    }
}
