/*
 * Plays one background track through an AudioSource on the main camera, and spawns a SoundPlayer
 * object for each effect. Clips must be loaded with AddClip before PlayBGM or PlayEffect can use
 * them. PlayBGM only records the wanted track; Update starts it once the camera source is silent,
 * after fading the old one out over s_BGM_STOP_DELAY seconds. Effects are tracked by generated
 * name, so StopSound and SetMute can fade them out.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	
	public static string s_SOUNDMGR_NAME 		= "AudioManager";
	public static string s_PATH_BUTTONSOUNDPATH = "Sound/Buttons/";	
	public static float	 s_BGM_STOP_DELAY 		= 0.5f;
		
	#region Clip Reserve, Play.
	public Dictionary<string,AudioClip> _mapSoundClip = new Dictionary<string, AudioClip>();
	public Dictionary<string,SoundPlayer> _mapPlayingList = new Dictionary<string, SoundPlayer>();
	#endregion
	
	#region BGM Value.
	public static SoundManager s_Inst;	
	public string			_CurrBGM;
	public bool				_IsLoopBGM = false;
	public int				_PlayCnt = 0;
	public bool				_IsMute = false;
	public AudioSource		_CamAudio;
	public float			_BGMStopCompleteTime;
	#endregion
	
	#region Construct & Destruct
	/// <summary>
	/// Each construction stores itself in s_Inst, so s_Inst refers to the latest instance.
	/// </summary>
	private SoundManager() { s_Inst = this; }
	#endregion	
	public int _Idx = 0;
	#region Start & Update
	public void Start() {
		_Idx = 0;
		Camera MainCam = Camera.main;
		if(null == MainCam) {
			MainCam = Camera.allCameras[0];
		}
		if(null ==MainCam.audio) {
        	_CamAudio = MainCam.gameObject.AddComponent<AudioSource>();
			cUtility.Assert(_CamAudio);
		}
		_CamAudio = MainCam.audio;
		_CamAudio.playOnAwake = true;
	}
	#endregion
	#region Sound Load & Play
	void Update() {
		// Starts the track whenever the source is silent; a non-looping track plays once, because
		// _PlayCnt is above zero afterwards.
		if(!_CamAudio.isPlaying && string.Empty != _CurrBGM) {	
			if(0 < _PlayCnt && !_IsLoopBGM) {
				return;
			}
			AudioClip Clip = null;
			if(_mapSoundClip.TryGetValue(_CurrBGM, out Clip)) {				
				if(!_IsMute) {
					_CamAudio.volume = 1.0f;
				}
				_CamAudio.clip = Clip;
				_CamAudio.loop = _IsLoopBGM;
				_CamAudio.Play();
				_PlayCnt++;
			}
		}
		
		// During a fade, the volume is the remaining time over 0.5 s, so 0.25 s left gives 0.5. At
		// zero the source stops and the fade ends.
		if(0 != _BGMStopCompleteTime) {
			float CurrTime = (_BGMStopCompleteTime-Time.realtimeSinceStartup)/s_BGM_STOP_DELAY;
			if(!_IsMute) {				
				_CamAudio.volume = CurrTime;
			}
			if(0 >= CurrTime) {
				/// 볼륨이 충분히 낮아졌으면 STOP.
				_CamAudio.Stop();
				_BGMStopCompleteTime = 0;
			}
		}
	}
	/// <summary>
	/// Loads from Resources once per path: a repeat call returns true without loading, and a
	/// missing clip returns false.
	/// </summary>
	public bool AddClip(string Sound) {
		if(_mapSoundClip.ContainsKey(Sound)) {
			return true;
		}
		AudioClip NewClip = Resources.Load(Sound) as AudioClip;
		if(null == NewClip) {
			return false;
		}
		_mapSoundClip.Add(Sound, NewClip);
		return true;
	}
	/// bReplay==true 일때 boom loop, bReplay==false 일때 boom, boom, boom
	public void PlayBGM(string Sound, bool bReplay) {
		if(_IsMute) {return;}
		
		if(Sound == _CurrBGM) {
			return;
		}
		if(string.Empty == Sound || string.Empty != _CurrBGM) {
			// currbgm 없앰.
			if(_CamAudio.isPlaying) {
				_BGMStopCompleteTime = s_BGM_STOP_DELAY + Time.realtimeSinceStartup;
			} else {
				_CamAudio.Stop();
			}
		}
		_CurrBGM = Sound;
		_IsLoopBGM = bReplay;
		_PlayCnt = 0;
	}
	#endregion
	#region Sound Play.
	public string PlayEffect(Vector3 Pos, string Sound) {
		return PlayEffect(Pos, Sound, false);
	}
	/// <summary>
	/// Returns the generated name, which is the sound name plus a running counter (for example
	/// "Boom3") and is the handle StopSound takes. Returns empty when muted, when given no name, or
	/// when the clip was never added.
	/// </summary>
	public string PlayEffect(Vector3 Pos, string Sound, bool bLoop) {
		if(_IsMute) {											
			return string.Empty;
		}
		AudioClip NewClip = null;
		if(null == Sound || string.Empty == Sound) {
			return string.Empty;
		}
		if(!_mapSoundClip.TryGetValue(Sound, out NewClip)) {
			cUtility.Error("Target Sound Was Not Found! - '",Sound,"'");
			return string.Empty;
		}

		GameObject NewSoundObj = new GameObject(Sound + _Idx.ToString());
		_Idx++;
		SoundPlayer NewPlayer = NewSoundObj.AddComponent<SoundPlayer>();
		NewPlayer._TargetClip = NewClip;
		NewPlayer._bLoop = bLoop;
		_mapPlayingList.Add(NewSoundObj.name, NewPlayer);
		NewPlayer.transform.position = Pos;
		return NewSoundObj.name;
	}
	/// <summary>
	/// The entry is removed even when the name is unknown; the player fades out and then destroys
	/// itself.
	/// </summary>
	public void StopSound(string StopSoundName) {
		if(null == StopSoundName || string.Empty == StopSoundName) {
			return;
		}
		SoundPlayer Player;
		if(_mapPlayingList.TryGetValue(StopSoundName, out Player)) {
			Player.SetStop();
		}
		_mapPlayingList.Remove(StopSoundName);
	}
	#endregion
	/// <summary>
	/// Muting fades out and forgets every effect, silences the camera source and cancels any
	/// pending BGM fade.
	/// </summary>
	public void SetMute(bool IsMute) {
		_IsMute = IsMute;
		
		if(_IsMute) {
			/// 뮤트 걸면 해당 재생중인 이펙트사운드 모두 끔.
			foreach(KeyValuePair<string,SoundPlayer> Elem in _mapPlayingList) {
				Elem.Value.SetStop();
			}
			_mapPlayingList.Clear();
			
			_CamAudio.volume = 0.0f;
			_BGMStopCompleteTime = 0.0f;
		}
		else {
			_CamAudio.volume = 1.0f;
		}
	}
}
