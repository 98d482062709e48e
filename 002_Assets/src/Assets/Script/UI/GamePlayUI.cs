/*
 * Drives the in-game HUD. Init wires the buttons and toggles to their handlers, finds the wave
 * marker and timer labels by object name and hides them, remembers the MP label's size, and
 * registers each button's sounds with the sound manager. Update refreshes the display at a fixed
 * real-time interval. On its first passes it only caches the player stats and the wave count;
 * after that it redraws the text, the gauges, the SP notice and the wave info. The handlers change
 * the time scale, the hold state and the camera angle, or open the skill and pause menus, through
 * global singletons.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GamePlayUI : Screen2D
{

	public Button2D _btnSkip;
	public Button2D _btnSkillOpen;
	public Button2D _btnPause;

	public Toggle2D _btn2X;
	public Toggle2D _btn4X;
	public Toggle2D _btnHold;
	public Toggle2D _tglCamAngle;

	public Sprite2D _sprSPNotify;

	public TextMesh _txtLv;
	public TextMesh _txtSp;
	public TextMesh _txtMp;
	public TextMesh _txtGateHp;
	public TextMesh _txtMonsterCount;

	public TextMesh _txtWaveInfo;
	public TextMesh _txtTimer;

	public Transform _txtBoss;
	public Transform _txtImmune;
	public Transform _txtSpeed;

	public Quad2D _staMpGage;
	public Quad2D _staExpGage;

	public cPlayerStat		_PlayerStat;
	public eGameStatus		_eGameStatus;

	public bool				_bRenderTimer;

	public float			_NextUpdateTime;
	/// <summary>
	/// Taken from the MP label in Init and restored whenever MP drops below its maximum, so it must
	/// be read before Update can enlarge the label.
	/// </summary>
	public float			_MpOrignalCharSize;

	/// <summary>
	/// Stays at -1 until Update reads a positive wave count; until then every refresh stops at that
	/// setup step.
	/// </summary>
	public int				_MaxWave = -1;

	public static Color		s_COLOR_DISABLE = new Color( 1.0f, 1.0f, 1.0f, 0.5f );
	public static Color		s_COLOR_HIDE = new Color( 1.0f, 1.0f, 1.0f, 0.0f );
	public static Color		s_COLOR_SHOW = new Color( 1.0f, 1.0f, 1.0f, 1.0f );

	public static string	s_STRING_LV = "Lv : ";
	public static string	s_STRING_MP = "MP : ";
	public static string	s_STRING_SP = "SP : ";
	public static string	s_STRING_WAVEINFO = "Wave : {0}/{1}";
	public static string	s_STRING_MONSTERCNT = "Monster:{0}/{1}";
	public static string	s_STRING_PRINT_TIME = "{0:0.00}";

	/// <summary>
	/// Measured in real time, so the HUD refreshes about ten times a second even at 2x or 4x time
	/// scale.
	/// </summary>
	public static float		s_UPDATEINTERVAL = 0.1f;
	/// <summary>
	/// The MP label's size also serves as the "MP full" flag, so Update restyles the label only
	/// when the state changes.
	/// </summary>
	public static float		s_CHARSIZE_MPFULL = 25.0f;

	// Use this for initialization
	protected override void Init()
	{
		_btnSkip.AddEventListener( "press", OnSkip );
		_btn2X.AddEventListener( "release", On2X );
		_btn4X.AddEventListener( "release", On4X );
		_btnHold.AddEventListener( "release", OnMoveHold );
		_tglCamAngle.AddEventListener( "release", OnCamAngle );
		_btnSkillOpen.AddEventListener( "press", OnSkillOpen );
		_btnPause.AddEventListener( "press", OnPause );

		// Init depends on scene objects with these exact names; GameObject.Find returns null for a
		// missing one, and the next line would then throw.
		_txtTimer = GameObject.Find( "txtTimer" ).GetComponent<TextMesh>();
		_txtBoss = GameObject.Find( "txtWaveBoss" ).transform;
		_txtImmune = GameObject.Find( "txtWaveImmune" ).transform;
		_txtSpeed = GameObject.Find( "txtWaveSpeed" ).transform;

		// The labels are hidden by setting their alpha to zero rather than deactivating them, so
		// UpdateGamePlayInfo can show them again by changing only the colour.
		_txtBoss.renderer.material.color = s_COLOR_HIDE;
		_txtImmune.renderer.material.color = s_COLOR_HIDE;
		_txtSpeed.renderer.material.color = s_COLOR_HIDE;
		_txtTimer.renderer.material.color = s_COLOR_HIDE;

		_MpOrignalCharSize = _txtMp.characterSize;

		// On failure Init asserts, but the event listeners are already attached; any button after
		// the failing one keeps an unset sound path.
		if ( true != InitButtonSounds() )
		{
			cUtility.Assert( false );
		}
	}

	protected void Update()
	{
		if ( !IsOpen )
		{
			return;
		}

		if ( _NextUpdateTime > Time.realtimeSinceStartup )
		{
			return;
		}

		_NextUpdateTime = Time.realtimeSinceStartup + s_UPDATEINTERVAL;

		// The first refresh only caches the stats and the second only caches the wave count, so
		// the labels first fill in on the third tick, about 0.2 s after opening.
		if ( null == _PlayerStat )
		{
			_PlayerStat = GameManager.s_Inst._PlayerScript._Stat;
			return;
		}

		if ( 0 >= _MaxWave )
		{
			_MaxWave = GameManager.s_Inst._MonsterMgr._Waves.Count;
			return;
		}

		_txtLv.text = s_STRING_LV + _PlayerStat._PlayerLevel.ToString();
		_txtSp.text = s_STRING_SP + _PlayerStat._CurrSp.ToString();
		_txtMp.text = s_STRING_MP + _PlayerStat._CurrMp.ToString();
		_txtMp.text += "/" + _PlayerStat._MaxMp.ToString();

		if ( _PlayerStat._CurrMp >= _PlayerStat._MaxMp )
		{
			if ( s_CHARSIZE_MPFULL != _txtMp.characterSize )
			{
				_txtMp.characterSize = s_CHARSIZE_MPFULL;
				_txtMp.renderer.material.color = Color.red;

			}
		}
		else
		{
			if ( s_CHARSIZE_MPFULL == _txtMp.characterSize )
			{
				_txtMp.characterSize = _MpOrignalCharSize;
				_txtMp.renderer.material.color = Color.white;
			}
		}

		// Sets the bar's x scale; for example, 30 MP of 120 gives 0.25.
		float			MpGage = (float)(_PlayerStat._CurrMp) / (float)(_PlayerStat._MaxMp);
		float			ExpGage;

		// A next-level requirement of zero or less shows a full bar and avoids dividing by it.
		if ( 0 >= _PlayerStat._NextLevelExp )
		{
			ExpGage = 1.0f;
		}
		else
		{
			ExpGage = (float)(_PlayerStat._CurrExp) / (float)(_PlayerStat._NextLevelExp);
		}

		// Writes the scale only when it changed; y and z are reset to 1 each time it is written.
		if ( _staMpGage.GetScale().x != MpGage )
		{
			Vector3		vScale = Vector3.one;
			vScale.x = MpGage;
			_staMpGage.transform.localScale = vScale;
		}
		if ( _staExpGage.GetScale().x != ExpGage )
		{
			Vector3		vScale = Vector3.one;
			vScale.x = ExpGage;

			_staExpGage.transform.localScale = vScale;
		}

		// Whether the animation is playing also tracks the notice's visibility, so Play/Stop and
		// Visible change only when SP crosses zero.
		if ( 0 < GameManager.s_Inst._PlayerScript._Stat._CurrSp )
		{
			if ( false == _sprSPNotify.animating )
			{
				_sprSPNotify.PlayAnimation();
				_sprSPNotify.Visible = true;
			}
		}
		else
		{
			if ( true == _sprSPNotify.animating )
			{
				_sprSPNotify.StopAnimation();
				_sprSPNotify.Visible = false;
			}
		}

		UpdateGamePlayInfo();
	}

	// event handler
	public void OnSkip( Event2D e )
	{
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnSkip._ClickSoundStr );
		GameManager.s_Inst._MonsterMgr.ForceStartGame();
	}

	/// <summary>
	/// The toggle's value is read after release. On sets 2x and clears the 4x toggle; off returns
	/// to 1x and clears both.
	/// </summary>
	public void On2X( Event2D e )
	{
		bool		val = _btn2X.val;

		if ( true == val )
		{
			Time.timeScale = 2.0f;
			ChangedGameSpeed( 2 );

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btn2X._OnSoundStr );
		}
		else
		{
			Time.timeScale = 1.0f;
			ChangedGameSpeed( 1 );

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btn2X._OffSoundStr );
		}
	}
	public void On4X( Event2D e )
	{
		bool		val = _btn4X.val;

		if ( true == val )
		{
			Time.timeScale = 4.0f;
			ChangedGameSpeed( 4 );

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btn4X._OnSoundStr );
		}
		else
		{
			Time.timeScale = 1.0f;
			ChangedGameSpeed( 1 );

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btn4X._OffSoundStr );
		}
	}
	/// <summary>
	/// Keeps the 2x and 4x toggles mutually exclusive. Speed 1 clears both; any value other than 1,
	/// 2 or 4 changes nothing.
	/// </summary>
	private void ChangedGameSpeed( int Speed )
	{
		switch ( Speed )
		{
			case 1:
				_btn2X.SetVal( false );
				_btn4X.SetVal( false );
				break;
			case 2:
				_btn4X.SetVal( false );
				break;
			case 4:
				_btn2X.SetVal( false );
				break;
		}
	}
	/// <summary>
	/// Holding closes the tower placement screen if it is open. Releasing reopens it regardless of
	/// its earlier state.
	/// </summary>
	public void OnMoveHold( Event2D e )
	{
		bool		val = _btnHold.val;

		if ( true == val )
		{
			if ( true == GamePlayUIManager.s_Inst._TowerPlaceScr.IsOpen )
			{
				GamePlayUIManager.s_Inst._TowerPlaceScr.Close();
			}

			GameManager.s_Inst._PlayerScript._IsHold = true;

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnHold._OnSoundStr );
		}
		else
		{
			GamePlayUIManager.s_Inst._TowerPlaceScr.Open();
			GameManager.s_Inst._PlayerScript._IsHold = false;

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnHold._OffSoundStr );
		}
	}

	/// <summary>
	/// The toggle's value is passed straight to the camera as the angle choice, and a matching on
	/// or off sound is played.
	/// </summary>
	public void OnCamAngle( Event2D e )
	{
		bool		val = _tglCamAngle.val;

		GameManager.s_Inst._CameraScript.ChangeAngle( val );

		if ( true == val )
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglCamAngle._OnSoundStr );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglCamAngle._OffSoundStr);
		}
	}

	/// <summary>
	/// The result of opening the skill menu is not used.
	/// </summary>
	public void OnSkillOpen( Event2D e )
	{
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnSkillOpen._ClickSoundStr );

		if ( true == GamePlayUIManager.s_Inst.OnOpenSkillMenu() )
		{
		}
	}
	public void OnPause( Event2D e )
	{
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnPause._ClickSoundStr );

		if ( true == GamePlayUIManager.s_Inst.OnGamePaused() )
		{
		}
	}

	/// <summary>
	/// Writes wave and monster text only while the current index is below _MaxWave; past the last
	/// wave the earlier text stays. For example, index 0 of 20 shows "Wave : 1/20".
	/// </summary>
	private void UpdateGamePlayInfo()
	{
		int		CurrentWave = GameManager.s_Inst._MonsterMgr._CurrentWave;

		if ( _MaxWave > CurrentWave )
		{
			_txtWaveInfo.text = string.Format( s_STRING_WAVEINFO, CurrentWave + 1, _MaxWave );

			int		MonsterCnt = GameManager.s_Inst._MonsterMgr._Waves[ CurrentWave ]._CurrCount;
			int		MonsterMaxCnt = GameManager.s_Inst._MonsterMgr._Waves[ CurrentWave ]._MaxMobCount;

			_txtMonsterCount.text = string.Format( s_STRING_MONSTERCNT, MonsterCnt, MonsterMaxCnt );
		}

		_txtGateHp.text = GameManager.s_Inst._MonsterMgr._CurrDefenceHP.ToString();

		eGameStatus		eStatus = GameManager.s_Inst._MonsterMgr._eGameState;

		// Label visibility is changed only on a state transition, so the colour assignments below
		// don't repeat every tick.
		if ( eStatus != _eGameStatus )
		{
			switch ( eStatus )
			{
				case eGameStatus.WaitInit:
					break;
				// While waiting for a wave, the wave markers are hidden and the countdown is
				// shown.
				case eGameStatus.WaitStart:
				case eGameStatus.WaitNext:
					_txtBoss.renderer.material.color = s_COLOR_HIDE;
					_txtImmune.renderer.material.color = s_COLOR_HIDE;
					_txtSpeed.renderer.material.color = s_COLOR_HIDE;
					_txtTimer.renderer.material.color = s_COLOR_SHOW;
					_bRenderTimer = true;
					break;
				case eGameStatus.RuningWave:
					{
						// Wave 0 shows no marker. Otherwise the last digit of the index must equal
						// an identifier exactly (remainder 0, quotient 1). With identifier 5,
						// index 15 gives 5, 5%5=0, 5/5=1, so the marker shows; index 20 gives
						// 0/5=0, so it doesn't.
						int		CheckWaveFlag = GameManager.s_Inst._MonsterMgr._CurrentWave;

						if ( 0 < CheckWaveFlag )
						{
							CheckWaveFlag %= 10;

							if ( 0 == CheckWaveFlag % GameManager.s_Inst._SpeedWaveIdentifier )
							{
								if ( 1 == ( CheckWaveFlag / GameManager.s_Inst._SpeedWaveIdentifier ) )
								{
									_txtSpeed.renderer.material.color = s_COLOR_SHOW;
								}
							}
							if ( 0 == ( CheckWaveFlag % GameManager.s_Inst._ImmuneWaveIdentifier ) )
							{
								if ( 1 == ( CheckWaveFlag / GameManager.s_Inst._ImmuneWaveIdentifier ) )
								{
									_txtImmune.renderer.material.color = s_COLOR_SHOW;
								}
							}
							if ( 0 == ( CheckWaveFlag % GameManager.s_Inst._BossWaveIdentifier ) )
							{
								if ( 1 == ( CheckWaveFlag / GameManager.s_Inst._BossWaveIdentifier ) )
								{
									_txtBoss.renderer.material.color = s_COLOR_SHOW;
								}
							}
						}
					}
					// Markers made visible above stay visible until the next WaitStart or WaitNext
					// hides them.
					_txtTimer.renderer.material.color = s_COLOR_HIDE;
					_bRenderTimer = false;
					break;
			}

			// Recorded after handling, so WaitInit and any state not listed are noted without a
			// display change.
			_eGameStatus = eStatus;
		}

		if ( true == _bRenderTimer )
		{
			// The countdown uses scaled Time.time, unlike the real-time refresh throttle;
			// "{0:0.00}" prints 3.456 as "3.46".
			float		fRemainTime = GameManager.s_Inst._MonsterMgr._NextWaveStartTime - Time.time;

			_txtTimer.text = string.Format( s_STRING_PRINT_TIME, fRemainTime );
		}
	}

	/// <summary>
	/// For each assigned sound with a non-empty name, builds the path as directory plus clip name
	/// and stores it in the string field the handlers play. It then registers the clip, and the
	/// first failed registration returns false. Returns false when there is no sound manager.
	/// </summary>
	private bool InitButtonSounds()
	{
		string		DirPath = SoundManager.s_PATH_BUTTONSOUNDPATH; ;
		string		FileName;
		string		FullPath;
		SoundManager	SoundInst = SoundManager.s_Inst;

		if ( null == SoundInst )
		{
			return false;
		}

		if ( null != _btn2X._OnSound )
		{
			if ( !cUtility.IsEmptyString( _btn2X._OnSound.name ) )
			{
				FileName = _btn2X._OnSound.name;
				FullPath = DirPath + FileName;
				_btn2X._OnSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btn2X._OffSound )
		{
			if ( !cUtility.IsEmptyString( _btn2X._OffSound.name ) )
			{
				FileName = _btn2X._OffSound.name;
				FullPath = DirPath + FileName;
				_btn2X._OffSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btn4X._OnSound )
		{
			if ( !cUtility.IsEmptyString( _btn4X._OnSound.name ) )
			{
				FileName = _btn4X._OnSound.name;
				FullPath = DirPath + FileName;
				_btn4X._OnSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btn4X._OffSound )
		{
			if ( !cUtility.IsEmptyString( _btn4X._OffSound.name ) )
			{
				FileName = _btn4X._OffSound.name;
				FullPath = DirPath + FileName;
				_btn4X._OffSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btnHold._OnSound )
		{
			if ( !cUtility.IsEmptyString( _btnHold._OnSound.name ) )
			{
				FileName = _btnHold._OnSound.name;
				FullPath = DirPath + FileName;
				_btnHold._OnSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btnHold._OffSound )
		{
			if ( !cUtility.IsEmptyString( _btnHold._OffSound.name ) )
			{
				FileName = _btnHold._OffSound.name;
				FullPath = DirPath + FileName;
				_btnHold._OffSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btnPause._ClickSound )
		{
			if ( !cUtility.IsEmptyString( _btnPause._ClickSound.name ) )
			{
				FileName = _btnPause._ClickSound.name;
				FullPath = DirPath + FileName;
				_btnPause._ClickSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btnSkillOpen._ClickSound )
		{
			if ( !cUtility.IsEmptyString( _btnSkillOpen._ClickSound.name ) )
			{
				FileName = _btnSkillOpen._ClickSound.name;
				FullPath = DirPath + FileName;
				_btnSkillOpen._ClickSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _btnSkip._ClickSound )
		{
			if ( !cUtility.IsEmptyString( _btnSkip._ClickSound.name ) )
			{
				FileName = _btnSkip._ClickSound.name;
				FullPath = DirPath + FileName;
				_btnSkip._ClickSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _tglCamAngle._OnSound )
		{
			if ( !cUtility.IsEmptyString( _tglCamAngle._OnSound.name ) )
			{
				FileName = _tglCamAngle._OnSound.name;
				FullPath = DirPath + FileName;
				_tglCamAngle._OnSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		if ( null != _tglCamAngle._OffSound )
		{
			if ( !cUtility.IsEmptyString( _tglCamAngle._OffSound.name ) )
			{
				FileName = _tglCamAngle._OffSound.name;
				FullPath = DirPath + FileName;
				_tglCamAngle._OffSoundStr = FullPath;

				if ( !SoundInst.AddClip( FullPath ) )
				{
					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Applies the language's font to the seven HUD text meshes; languages other than these three
	/// leave the fonts unchanged.
	/// </summary>
	public void InitializeFonts( eLanguage Lang ) 
	{
		switch ( Lang )
		{
			case eLanguage.Chana :
				Fonts.s_Inst.SetChanaFont( _txtLv );
				Fonts.s_Inst.SetChanaFont( _txtSp );
				Fonts.s_Inst.SetChanaFont( _txtMp );
				Fonts.s_Inst.SetChanaFont( _txtGateHp );
				Fonts.s_Inst.SetChanaFont( _txtMonsterCount );
				Fonts.s_Inst.SetChanaFont( _txtWaveInfo );
				Fonts.s_Inst.SetChanaFont( _txtTimer );
				break;
			case eLanguage.Japan:
				Fonts.s_Inst.SetJapanFont( _txtLv );
				Fonts.s_Inst.SetJapanFont( _txtSp );
				Fonts.s_Inst.SetJapanFont( _txtMp );
				Fonts.s_Inst.SetJapanFont( _txtGateHp );
				Fonts.s_Inst.SetJapanFont( _txtMonsterCount );
				Fonts.s_Inst.SetJapanFont( _txtWaveInfo );
				Fonts.s_Inst.SetJapanFont( _txtTimer );
				break;
			case eLanguage.Spain:
				Fonts.s_Inst.SetSpainFont( _txtLv );
				Fonts.s_Inst.SetSpainFont( _txtSp );
				Fonts.s_Inst.SetSpainFont( _txtMp );
				Fonts.s_Inst.SetSpainFont( _txtGateHp );
				Fonts.s_Inst.SetSpainFont( _txtMonsterCount );
				Fonts.s_Inst.SetSpainFont( _txtWaveInfo );
				Fonts.s_Inst.SetSpainFont( _txtTimer );
				break;
		}
	}
}
