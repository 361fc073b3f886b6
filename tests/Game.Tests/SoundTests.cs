/*
 * Drives SoundMgr on one GameObject through a frame and checks which clip each call loads and
 * which settings volume it uses: the sound setting goes to AudioListener and to effects, and the
 * music setting goes to the looping background source. The test writes the static SettingData
 * values, so it joins the Config collection, because xUnit does not run tests of one collection in
 * parallel.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// SoundMgr in the player loop: which clip it asks for and the volumes it takes from the settings.
[Collection("Config")]
public class SoundTests
{
    static SoundTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    [Fact]
    public void MusicAndSoundsPlayAtTheVolumesOfTheSettings()
    {
        SettingData.setting.music = 0.4;
        SettingData.setting.sound = 0.7;
        var go = new GameObject("sound");
        SoundMgr mgr = go.AddComponent<SoundMgr>();
        // The listener volume is asserted only after one 0.02 s frame has run.
        UnityEngine.Player.Frame(0.02f);
        Assert.Equal(0.7f, AudioListener.volume);

        mgr.PlayBgSound(SoundPath.BGM_Main);
        AudioSource music = go.transform.Find("BgSound").GetComponent<AudioSource>();
        AudioClip clip = music.clip;
        Assert.Equal("BGM_EMU", clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal(0.4f, music.volume);
        mgr.PlayBgSound(SoundPath.BGM_Main);
        Assert.Same(clip, music.clip);
        mgr.bgAudioVol = 0.1f;
        Assert.Equal(0.1f, music.volume);

        mgr.PlayEffectSound(SoundPath.Btn_Confirm);
        AudioSource effect = go.transform.Find("BtnSound").GetComponent<AudioSource>();
        Assert.Equal("BGS_confirm", effect.clip.name);
        Assert.Equal(0.7f, effect.volume);
        // Running every timer once ends the effect and clears its clip. The replay after it reuses
        // the BtnSound source instead of adding a second one.
        TimerManager.timerList.ForEach(t => t.AdvanceTime());
        Assert.Null(effect.clip);
        mgr.PlayEffectSound(SoundPath.Btn_Confirm);
        Assert.Single(go.transform.Find("BtnSound").GetComponents<AudioSource>());

        mgr.PlayBgSound("Music/none");
        Assert.False(music.isPlaying);
        Object.Destroy(go);
    }
}
