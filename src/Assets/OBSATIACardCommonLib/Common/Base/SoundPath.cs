/*
 * Resource paths for audio clips, all under the Music/ folder, loaded through AssetMgr.LoadSound
 * by SoundMgr.
 */
using UnityEngine;


public class SoundPath
{
    /// <sound folder>
    public const string MusicFolder = "Music/";
    /// <button sound>
    public const string Btn_Close = "Music/BGS_close";
    public const string Btn_Cancel = "Music/BGS_cancel";
    public const string Btn_Funtion = "Music/BGS_funtion";
    public const string Btn_Confirm = "Music/BGS_confirm";
    /// <music player>
    public const string BGM_Login = "Music/BGS_THEME";
    public const string BGM_Loding = "Music/BGM_OPEN";
    public const string BGM_Main = "Music/BGM_EMU";
    public const string BGM_Mining = "Music/BGM_Mining";
}
