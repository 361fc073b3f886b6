using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlaySoundDelay : MonoBehaviour {
	public float delay_time;

	private bool _play;
	private AudioSource _as;
	
	// Use this for initialization
	void Start () {
		_as = this.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		delay_time -= Time.deltaTime;
		if(delay_time <= 0 && !_play)
		{
			_as.Play();
			_play = true;
		}
	}
	
	/// <summary>
	/// After re-enable it plays on the first Update, because delay_time is already at or below
	/// zero.
	/// </summary>
	void OnDisable()
	{
		_play = false;
	}
}
