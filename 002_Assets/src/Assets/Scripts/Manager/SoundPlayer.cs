/*
 * Plays one clip on its own AudioSource, parented to the main camera (or the first camera if none
 * is main). It destroys its object when playback ends, either naturally or after SetStop fades it
 * out over s_SOUNDSTOP_INTERVAL seconds.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
	public static float s_SOUNDSTOP_INTERVAL 	= 0.1f;
	public static float s_EFFECTSOUND_VOL 		= 0.6f;
	public AudioSource	_Audio;
	/// <summary>
	/// This field and _bLoop must be set before Start runs, as PlayEffect does right after
	/// AddComponent.
	/// </summary>
	public AudioClip	_TargetClip;
	public bool 		_bLoop;
	public float		_StopCompleteTime = 0;
	~SoundPlayer() {
	}
	#region Start & Update
	// Use this for initialization
	void Start () {
		Camera MainCam = Camera.main;
		if(null == MainCam) {
			MainCam = Camera.allCameras[0];
		}
		transform.parent = MainCam.transform;
		_Audio = gameObject.AddComponent<AudioSource>();
		_Audio.loop = _bLoop;
		_Audio.playOnAwake = false;
		_Audio.clip = _TargetClip;
		_Audio.volume = s_EFFECTSOUND_VOL;
		_Audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(0 != _StopCompleteTime) {
			// Volume falls linearly from 0.6 to 0, so with 0.05 s left it is 0.5 × 0.6 = 0.3.
			float CurrTime = (_StopCompleteTime-Time.realtimeSinceStartup)/s_SOUNDSTOP_INTERVAL;
			_Audio.volume = CurrTime * s_EFFECTSOUND_VOL;
		
			if(0 >= CurrTime) {
				/// 볼륨이 충분히 낮아졌으면 STOP.
				_Audio.Stop();
			}
		}

		if(!_Audio.isPlaying) {
			Destroy(this.gameObject);
		}
	}
	#endregion
	public void SetStop() {
		_StopCompleteTime = Time.realtimeSinceStartup + s_SOUNDSTOP_INTERVAL;
	}
}
