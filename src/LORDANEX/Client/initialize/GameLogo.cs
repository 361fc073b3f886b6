/*
 * Waits DelayTime seconds (3 by default) after Start, then loads the Start scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// LO跳转类
/// </summary>
public class GameLogo : MonoBehaviour
{
    public float DelayTime = 3f;

    void Start()
    {
        StartCoroutine(LoadStartScene());
    }

    IEnumerator LoadStartScene()
    {
        yield return new WaitForSeconds(DelayTime);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Start");
    }
}
