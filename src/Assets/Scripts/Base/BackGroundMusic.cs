/*
 * A component that holds one music path and hands it to SoundMgr as the background sound when
 * PlayMusic is called.
 */
using UnityEngine;

/// <summary>
/// 界面自带的背景音乐，界面打开时播放
/// </summary>
public class BackGroundMusic : MonoBehaviour
{
    public string musicPath = string.Empty;

    public void PlayMusic()
    {
        SoundMgr.instance.PlayBgSound(musicPath);
    }
}
