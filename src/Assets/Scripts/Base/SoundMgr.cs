/*
 * Plays background music on one dedicated AudioSource and effect or button sounds on pooled
 * AudioSources. PlayEffectSound and PlayBtnSound take a source from SourceQueue or add a new one
 * to the BtnSound object, and a one-shot timer returns it to the queue after the clip's length.
 * InitAudioListener runs in Start and creates the music source and the pool host, so play calls
 * must come after it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundMgr : MonoBehaviour,IDispose 
{
    private AudioSource bgSound;
    private string curBgSound;
	/// <summary>
	/// Set in Awake, so the most recently awakened SoundMgr is the one held here.
	/// </summary>
	public static SoundMgr instance;
	#region audio param
	[HideInInspector] private float m_bgAudioVol = 1f;
	public float bgAudioVol
	{
		get
		{
			return m_bgAudioVol;
		}
		set
		{
			m_bgAudioVol = value;
			// The listener volume is the larger of the two settings, e.g. music 0.3 and sound 0.8
			// give 0.8; each source's own volume then scales within that.
			AudioListener.volume = Mathf.Max(m_bgAudioVol, soundAudioVol);
			if (bgSound)
			{
				bgSound.volume = m_bgAudioVol;
			}
		}
	}
	private float m_soundAudioVol = 1f;
	public float soundAudioVol
	{
		get
		{
			return m_soundAudioVol;
		}
		set
		{
			m_soundAudioVol = value;
			AudioListener.volume = Mathf.Max(m_bgAudioVol, soundAudioVol);
		}
	}
	#endregion
	void Awake()
	{
		instance = this;
	}
	void Start () 
    {
		InitAudioListener();
	}
	private void InitAudioListener()
	{
		// Going through the properties also updates the listener; bgSound is still null here, so
		// its volume is applied later in PlayBgSound.
		bgAudioVol = (float)SettingData.setting.music;
		soundAudioVol = (float)SettingData.setting.sound;
		GameObject bg = new GameObject("BgSound");
		bgSound = bg.AddComponent<AudioSource>();
		bg.transform.parent = transform;
		
		// Host object for the pooled effect sources added by GetSource.
		SourceGO = new GameObject("BtnSound");
		SourceGO.transform.parent = transform;
		
		// Reuses an AudioListener already on this object and adds one only if it is missing.
		m_AudioListener = gameObject.GetComponent<AudioListener>();
		if (m_AudioListener == null)
		{
			m_AudioListener = gameObject.AddComponent<AudioListener>();
		}
	}
 
    //播放背景音乐
    public void PlayBgSound(string soundPath, bool bLoop = true)
	{
		// The same path already playing is a no-op; a stopped track with the same path is
		// restarted.
		if (soundPath == curBgSound && bgSound.isPlaying)
		{
			return;
		}
		curBgSound = soundPath;
		AudioClip clip = AssetMgr.LoadSound(soundPath);
		if (bgSound.isPlaying)
		{
			AudioClip tempClip = bgSound.clip;
			bgSound.Stop();
			bgSound.clip = null;
			Destroy(bgSound.clip);
		}
		// A failed load leaves the old track stopped and curBgSound set, and since nothing plays,
		// the same path is tried again next call.
		if (clip == null)
		{
			return;
		}
		bgSound.clip = clip;
		bgSound.loop = bLoop;
		bgSound.volume = m_bgAudioVol;
		bgSound.Play();
	}
	public void StopBgSound()
	{
		if (bgSound)
		{
			bgSound.Stop();
		}
	}
	public void PlayBattleEffectSound(string soundPath)
	{
		AudioClip clip = HBattleResCache.LoadSound(soundPath);
		PlayEffectSound(clip);
	}
	public void PlayEffectSound(string soundPath)
	{
		if (string.IsNullOrEmpty(soundPath))
		{
			return;
		}
		AudioClip clip = AssetMgr.LoadSound(soundPath);
		PlayEffectSound(clip);
	}
	public void PlayEffectSound(AudioClip clip)
	{
		if (clip == null)
		{
			return;
		}
		// A source taken from the pool is not queued again until its timer fires, so overlapping
		// sounds get separate sources.
		AudioSource EffectSound = GetSource();
		if (EffectSound.isPlaying)
		{
			EffectSound.Stop();
		}
		EffectSound.clip = clip;
		EffectSound.volume = soundAudioVol;
		EffectSound.Play();
        if (clip == null)
        {
            SoundEnqueue(EffectSound);
        }else
        {
		// Returns the source after the clip length in whole milliseconds, e.g. a 1.25 s clip gives
		// 1250.
		TimerBaseManager<TimerManager>.instance.DoOnce((int)(clip.length * 1000), () => 
		{
			SoundEnqueue(EffectSound);
			}, false);
        }
	}
	Queue<AudioSource> SourceQueue = new Queue<AudioSource>();	
	AudioListener m_AudioListener;
	GameObject SourceGO;
	#region audio btn
	Dictionary<BtnSoundType, AudioClip> allBtnSound = new Dictionary<BtnSoundType, AudioClip>();
	public void PlayBtnSound(BtnSoundType type)
	{
		if ((int)type == (int)BtnSoundType.none)
		{
			return;
		}
		AudioSource btnSound = GetSource();
		AudioClip clip = GetBtnSound(type);
		if (btnSound.isPlaying)
		{
			btnSound.Stop();
		}
		btnSound.clip = clip;
		btnSound.volume = soundAudioVol;
        // A button type whose clip did not load goes straight back to the pool without playing.
        if (clip == null)
        {
            SoundEnqueue(btnSound);
        }else
        {
            btnSound.Play();
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(clip.length * 1000), () =>
		    {
			    SoundEnqueue(btnSound);
			    }, false);
        }
	}
	private AudioSource GetSource()
	{
		if(SourceQueue.Count>0)
			return SourceQueue.Dequeue();
		// A new source is added only when no pooled one is free.
		return SourceGO.AddComponent<AudioSource> ();
	}
	private string GetSoundPath(BtnSoundType type)
	{
		switch (type)
		{
		case BtnSoundType.close:
			return SoundPath.Btn_Close;
		case BtnSoundType.cancel:
			return SoundPath.Btn_Close;
		case BtnSoundType.funtion:
			return SoundPath.Btn_Funtion;
		// Any other type, confirm included, uses the confirm path.
		default:
			return SoundPath.Btn_Confirm;	//confirm
		}
	}
	private AudioClip GetBtnSound (BtnSoundType type)
	{
		// Caches each button clip on first use, null results included, so a failed load is not
		// retried.
		if(!allBtnSound.ContainsKey(type))
			allBtnSound.Add(type,AssetMgr.LoadSound(GetSoundPath (type)));
		return allBtnSound[type];
	}
	private void SoundEnqueue(AudioSource source)
	{
        if (source == null) return;
        // Drops the clip so an idle pooled source holds no clip.
        source.clip = null;
		SourceQueue.Enqueue (source);
	}
	public void Dispose()
	{
        // Empties the pool and the clip cache; the AudioSource components stay on SourceGO.
        SourceQueue.Clear();
        allBtnSound.Clear();
	}
	#endregion
}
