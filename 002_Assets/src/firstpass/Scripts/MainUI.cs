/*
 * Drives the main menu's buttons: play, reset save data, an external link, mute, a collapsible
 * language picker, and backup and restore. Init wires the handlers and registers click sounds.
 * Update runs two timers that use zero to mean "not pending": one delays the move to stage select,
 * the other hides the backup and restore result texts. The reset confirmation is an immediate-mode
 * box in OnGUI, shown while _bShowMessage is set. The play, reset, link and mute handlers return
 * early while that flag is set. Settings changes are saved through
 * MainUIManager.s_Inst._ResourceMgr._XMLSave and then reapplied with ApplyOptionData.
 */
using UnityEngine;

public class MainUI : Screen2D {
	public Button2D		_btnPlay;
	public Button2D		_btnResetData;
	public Button2D		_btnHomeLink;
	public Toggle2D		_tglMute;
	public Button2D		_btnEng;
	public Button2D		_btnKor;
	public Button2D		_btnJpn;
	public Button2D		_btnSpa;
	public Button2D		_btnCha;
	public Button2D		_btnBackup;
	public Button2D		_btnRestore;

	public TextMesh		_RestoreMsg;
	public TextMesh		_RestoreFailMsg;
	public TextMesh		_BackupMsg;
	public TextMesh		_BackupFailMsg;

	public GUISkin		_MessageBoxSkin;
	public bool			_bShowMessage			= false;
	public bool			_IsLanguageSelectMode	= false;

	public float		_GameStartTime			= 0;
	public float		_ClearTextTime			= 0;

	public static bool	s_JAPAN_ENABLED			= true;
	public static bool	s_SPAIN_ENABLED		= true;
	public static bool	s_CHANA_ENABLED		= false;

	public static float	s_PLAY_START_INTERVAL	= 0.5f;
	public static float	s_BACKUPMESSAGE_INTERVAL = 5f;
	public static Vector3 s_LANGUAGE_SELECTED_POS = new Vector3( 20, -670, -10 );
	public static Vector3 s_LANGUAGE_HIDE_POS		= new Vector3( 20, -2670, -10 );
	public static Vector3 s_LANGUAGE_KOREA_POS = new Vector3( 20, -605, -10 );
	public static Vector3 s_LANGUAGE_JAPAN_POS = new Vector3( 20, -540, -10 );
	public static Vector3 s_LANGUAGE_SPAIN_POS = new Vector3( 20, -475, -10 );
	public static Vector3 s_LANGUAGE_CHANA_POS = new Vector3( 20, -410, -10 );

	/// <summary>
	/// Language buttons whose static enable flag is false get no listener, so pressing them does
	/// nothing. All four result texts start hidden, and _ClearTextTime is zeroed so Update has
	/// nothing pending to clear.
	/// </summary>
	protected override void Init() {
		_btnPlay.AddEventListener( "press", OnPlay );
		_btnResetData.AddEventListener( "press", OnResetSaveData );
		_btnHomeLink.AddEventListener( "press", OnHomeLink );
		_tglMute.AddEventListener( "release", OnMuteToggle );
		_btnEng.AddEventListener( "release", OnEnglishSelected );
		_btnKor.AddEventListener( "release", OnKoreaSelected );
		if( true == s_JAPAN_ENABLED )
		{
			_btnJpn.AddEventListener( "release", OnJapanSelected );
		}
		if(true == s_SPAIN_ENABLED )
		{
			_btnSpa.AddEventListener( "release", OnSpainSelected );
		}
		if(true == s_CHANA_ENABLED )
		{
			_btnCha.AddEventListener( "press", OnChanaSelected );
		}
		_btnRestore.AddEventListener( "press", OnRestore );
		_btnBackup.AddEventListener( "press", OnBackup );
		
		_ClearTextTime = 0;
		_RestoreMsg.renderer.enabled = false;
		_RestoreFailMsg.renderer.enabled = false;
		_BackupMsg.renderer.enabled = false;
		_BackupFailMsg.renderer.enabled = false;

		// The assert requires SoundManager.s_Inst to exist already, because InitButtonSounds
		// returns false without it.
		bool	bAssert = InitButtonSounds();
		cUtility.Assert( true == bAssert );
	}
	
	/// <summary>
	/// Each timer fires on the first frame past its deadline and is zeroed first, so it fires once.
	/// For example, play pressed at Time.time 10.0 sets 10.5, and stage select loads on the first
	/// frame after 10.5. The clear timer hides all four texts together, whichever one is showing.
	/// </summary>
	void Update()
	{
		if( _GameStartTime != 0f && _GameStartTime < Time.time ) {
			_GameStartTime = 0f;
			Application.LoadLevel( "Scene_StageSelect" );
		}
		
		if( _ClearTextTime != 0 && Time.time > _ClearTextTime )
		{
			_ClearTextTime = 0;
			_RestoreMsg.renderer.enabled = false;
			_RestoreFailMsg.renderer.enabled = false;
			_BackupMsg.renderer.enabled = false;
			_BackupFailMsg.renderer.enabled = false;
		}
	}

	/// <summary>
	/// On the first play, while the tutorial-clear flag is false, the flag is set, the selected
	/// stage is set to 0, 0, Normal, the player data is saved, and the game-play scene is
	/// requested. The method then still plays the click sound and arms the stage-select timer.
	/// </summary>
	protected void OnPlay( Event2D e ) {
		if( _bShowMessage ) {
			return;
		}
		
		if( false == MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._IsTutorialClear )
		{
			MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._IsTutorialClear = true;
			MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateSelectStageData( 0, 0 , eDIFFICULTY.Normal );
			MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._XMLSave._Version._Ver._Version );

			Application.LoadLevel("Scene_GamePlay");
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnPlay._ClickSoundStr );
		// The timer is armed only when it is idle, so repeated presses within the 0.5 s window do
		// not push the scene change later.
		if( _GameStartTime == 0 )
		{
			_GameStartTime = Time.time + s_PLAY_START_INTERVAL;
		}
	}
	
	/// <summary>
	/// Raising _bShowMessage makes OnGUI draw the confirmation box and blocks the other
	/// flag-checked handlers. QuadUI.Interactive is switched off until OnGUI restores it on YES or
	/// NO. UserRelease is called on the reset button.
	/// </summary>
	protected void OnResetSaveData( Event2D e )	{
		if( _bShowMessage ) {
			return;
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnResetData._ClickSoundStr );
		if( !_bShowMessage ) {
			_btnResetData.UserRelease();
			QuadUI.Interactive	= false;
			_bShowMessage		= true;
		}
	}
	
	protected void OnHomeLink( Event2D e )	{
		if( _bShowMessage ) {
			return;
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnHomeLink._ClickSoundStr );
		Application.OpenURL( "http://www.facebook.com/examplestudio" );
	}
	
	/// <summary>
	/// Saving happens only when the toggle value differs from SoundManager's current state, and
	/// ApplyOptionData then reapplies the settings. The feedback sound plays either way: the on
	/// sound when the toggle is true, the off sound otherwise.
	/// </summary>
	protected void OnMuteToggle( Event2D e )	{
		if( _bShowMessage ) {
			return;
		}
		bool	Mute = _tglMute.val;
		if( Mute != SoundManager.s_Inst._IsMute )
		{
			SoundManager.s_Inst.SetMute( Mute );
			MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateSoundData( Mute );
			MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
			MainUIManager.s_Inst.ApplyOptionData();
		}
		if( true == Mute )
		{
			SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _tglMute._OnSoundStr );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _tglMute._OffSoundStr );
		}
	}

	/// <summary>
	/// Each language handler is a two-step toggle. The first press opens select mode, where
	/// SetLanguageButtonLayout spreads out the enabled buttons. A press in select mode stores that
	/// language, but saves and reapplies options only when it differs from the saved one. It then
	/// closes the mode, so the layout is rebuilt after ApplyOptionData has run. These handlers do
	/// not check _bShowMessage.
	/// </summary>
	protected void OnEnglishSelected( Event2D e ) {
		if( _IsLanguageSelectMode )
		{
			if( MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._Language != (int)eLanguage.English )
			{
				MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateLanguageData(MainUIManager.s_Inst._ResourceMgr, eLanguage.English );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst.ApplyOptionData();
			}
			_IsLanguageSelectMode = false;
			SetLanguageButtonLayout();
			
		}
		else
		{
			_IsLanguageSelectMode = true;
			SetLanguageButtonLayout();
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnEng._ClickSoundStr );
	}
	
	protected void OnKoreaSelected( Event2D e )	{
		if( _IsLanguageSelectMode )
		{
			if( MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._Language != (int)eLanguage.Korea )
			{
				MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateLanguageData( MainUIManager.s_Inst._ResourceMgr, eLanguage.Korea );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer(  MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst.ApplyOptionData();
			}
			_IsLanguageSelectMode = false;
			SetLanguageButtonLayout();
		}
		else
		{
			_IsLanguageSelectMode = true;
			SetLanguageButtonLayout();
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnKor._ClickSoundStr );
	}
	
	protected void OnJapanSelected( Event2D e )	{
		if( _IsLanguageSelectMode )
		{
			if( MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._Language != (int)eLanguage.Japan )
			{
				MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateLanguageData(MainUIManager.s_Inst._ResourceMgr,  eLanguage.Japan );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst.ApplyOptionData();
			}
			_IsLanguageSelectMode = false;	
			SetLanguageButtonLayout();
		}
		else
		{
			_IsLanguageSelectMode = true;
			SetLanguageButtonLayout();
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnJpn._ClickSoundStr );
	}
	
	protected void OnSpainSelected( Event2D e )	{
		if( _IsLanguageSelectMode )
		{
			if( MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._Language != (int)eLanguage.Spain )
			{
				MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateLanguageData(MainUIManager.s_Inst._ResourceMgr,  eLanguage.Spain );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst.ApplyOptionData();
			}
			_IsLanguageSelectMode = false;	
			SetLanguageButtonLayout();
		}
		else
		{
			_IsLanguageSelectMode = true;
			SetLanguageButtonLayout();
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnSpa._ClickSoundStr );
	}
	
	protected void OnChanaSelected( Event2D e )	{
		if( _IsLanguageSelectMode )
		{
			if( MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._Language != (int)eLanguage.Chana )
			{
				MainUIManager.s_Inst._ResourceMgr._XMLSave.UpdateLanguageData(MainUIManager.s_Inst._ResourceMgr,  eLanguage.Chana );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst.ApplyOptionData();
			}
			_IsLanguageSelectMode = false;
			SetLanguageButtonLayout();
		}
		else
		{
			_IsLanguageSelectMode = true;
			SetLanguageButtonLayout();
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnCha._ClickSoundStr );
	}
	
	/// <summary>
	/// A new popup opens only when none is already showing, so a second press while one is up is
	/// ignored.
	/// </summary>
	protected void OnRestore( Event2D e ) {
		if (false == MainUIManager.s_Inst._YesNoPopupScr._IsPopupShow)
		{
			MainUIManager.s_Inst._YesNoPopupScr.SetPopup(OnYESRestore, OnNORestore, ePOPUP_TYPE.RestoreBackup );
		}
	}

	protected void OnBackup( Event2D e ) {
		if (false == MainUIManager.s_Inst._YesNoPopupScr._IsPopupShow)
		{
			MainUIManager.s_Inst._YesNoPopupScr.SetPopup(OnYESBackup, OnNOBackup, ePOPUP_TYPE.MakeBackup);
		}
	}

	/// <summary>
	/// On success ApplyOptionData runs so the restored settings take effect in fonts, popup strings
	/// and mute. Success and failure both show a text for s_BACKUPMESSAGE_INTERVAL seconds. For
	/// example, a restore at Time.time 20 shows its text until 25, and a later result inside that
	/// window moves the deadline to its own time plus 5.
	/// </summary>
	public void OnYESRestore(Event2D e)
	{
		bool bRet = MainUIManager.s_Inst._ResourceMgr._XMLSave.RestoreBackup(MainUIManager.s_Inst._ResourceMgr);
		if (bRet)
		{
			_RestoreMsg.renderer.enabled = true;
			MainUIManager.s_Inst.ApplyOptionData();
		}
		else
		{
			_RestoreFailMsg.renderer.enabled = true;
		}
		_ClearTextTime = Time.time + s_BACKUPMESSAGE_INTERVAL;
	}

	public void OnNORestore(Event2D e)
	{
		
	}
	
	/// <summary>
	/// Failure shows only the fail text and success only the success text. Both arm the same 5 s
	/// clear timer.
	/// </summary>
	public void OnYESBackup(Event2D e)
	{
		bool bBackup = MainUIManager.s_Inst._ResourceMgr._XMLSave.MakeBackup();
		if (!bBackup)
		{
			_BackupFailMsg.renderer.enabled = true;
			_ClearTextTime = Time.time + s_BACKUPMESSAGE_INTERVAL;
			return;
		}
		_BackupMsg.renderer.enabled = true;
		_ClearTextTime = Time.time + s_BACKUPMESSAGE_INTERVAL;
	}
	
	public void OnNOBackup(Event2D e)
	{
		
	}
	
	/// <summary>
	/// The box is centred on the screen: on a 1024 by 768 screen the group starts at 352, 284 and
	/// is 320 by 140, with YES on the left half and NO on the right. Both buttons clear
	/// _bShowMessage and turn QuadUI interaction back on.
	/// </summary>
	void OnGUI()
	{
		if( true == _bShowMessage)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-160, Screen.height/2-100, 320, 140));
			GUI.skin = _MessageBoxSkin;
         	GUI.Box(new Rect (0, 0, 320, 140), "All Save Data Will Lost Continue?");
			if( GUI.Button(new Rect (5,30, 150, 100), "YES") ) {
				// New save data is created in memory for the last version string and written with
				// both SavePlayer and SaveGame. ApplyOptionData then reads the reset entity, for
				// example its mute flag.
				VersionManager.CreateNewSaveData( MainUIManager.s_Inst._ResourceMgr._LastVersionStr, 
			                                 MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveData,
			                                 MainUIManager.s_Inst._ResourceMgr._XMLSave._SaveRankData );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				MainUIManager.s_Inst._ResourceMgr._XMLSave.SaveGame( MainUIManager.s_Inst._ResourceMgr._LastVersionStr );
				_bShowMessage = false;
				MainUIManager.s_Inst.ApplyOptionData();
				QuadUI.Interactive	= true;
			}
			if( GUI.Button(new Rect (165,30, 150, 100), "NO") ) {
				_bShowMessage = false;
				QuadUI.Interactive	= true;
			}	
	        GUI.EndGroup ();
		}
	}
	
	/// <summary>
	/// In select mode, English sits at the selected slot and each enabled language takes its own
	/// slot above it. Disabled buttons keep their current position.
	/// </summary>
	public void SetLanguageButtonLayout()
	{
		if( true == _IsLanguageSelectMode )
		{
			_btnEng.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			_btnKor.transform.localPosition = s_LANGUAGE_KOREA_POS;
			if( true == s_JAPAN_ENABLED )
			{
				_btnJpn.transform.localPosition = s_LANGUAGE_JAPAN_POS;
			}
			if( true == s_SPAIN_ENABLED )
			{
				_btnSpa.transform.localPosition = s_LANGUAGE_SPAIN_POS;
			}
			if( true == s_CHANA_ENABLED )
			{
				_btnCha.transform.localPosition = s_LANGUAGE_CHANA_POS;
			}
		}
		else
		{
			// Outside select mode, only the current language's button sits at the selected slot
			// and every other button is moved to the hide position. A disabled language is hidden
			// even when it is the current one.
			eLanguage eLang = MainUIManager.s_Inst._ResourceMgr._eLanguage;

			if( eLang == eLanguage.English )
			{
				_btnEng.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			}
			else
			{
				_btnEng.transform.localPosition = s_LANGUAGE_HIDE_POS;
			}
			
			if( eLang == eLanguage.Korea )
			{
				_btnKor.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			}
			else
			{
				_btnKor.transform.localPosition = s_LANGUAGE_HIDE_POS;
			}
		
			if( ( eLang == eLanguage.Japan ) &&( true == s_JAPAN_ENABLED ) )
			{
				_btnJpn.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			}
			else
			{
				_btnJpn.transform.localPosition = s_LANGUAGE_HIDE_POS;
			}
			
			if( ( eLang == eLanguage.Spain)&& ( true == s_SPAIN_ENABLED ) )
			{
				_btnSpa.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			}
			else
			{
				_btnSpa.transform.localPosition = s_LANGUAGE_HIDE_POS;
			}
			
			if( ( eLang == eLanguage.Chana )&& ( true == s_CHANA_ENABLED ) )
			{
				_btnCha.transform.localPosition = s_LANGUAGE_SELECTED_POS;
			}
			else
			{
				_btnCha.transform.localPosition = s_LANGUAGE_HIDE_POS;
			}
		}		
	}
	
	/// <summary>
	/// For each control with a named clip, this builds the path prefix plus the clip name, stores
	/// it on the control for later PlayEffect calls, and registers it with SoundManager. It stops
	/// at the first registration failure, so controls after that one keep no sound path. Controls
	/// with no clip or an empty clip name are skipped without failing.
	/// </summary>
	private bool InitButtonSounds()
	{
		string	Path = SoundManager.s_PATH_BUTTONSOUNDPATH;
		SoundManager	Mgr = SoundManager.s_Inst;
		if( null == Mgr )
		{
			return (false);
		}

		string	Value;
		if ( null != _tglMute._OnSound && false == cUtility.IsEmptyString(_tglMute._OnSound.name) )
		{
			Value = Path + _tglMute._OnSound.name;
			_tglMute._OnSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _tglMute._OffSound && false == cUtility.IsEmptyString(_tglMute._OffSound.name) )
		{
			Value = Path + _tglMute._OffSound.name;
			_tglMute._OffSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}

		if ( null != _btnPlay._ClickSound && false == cUtility.IsEmptyString(_btnPlay._ClickSound.name) )
		{
			Value = Path + _btnPlay._ClickSound.name;
			_btnPlay._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _btnResetData._ClickSound && false == cUtility.IsEmptyString(_btnResetData._ClickSound.name) )
		{
			Value = Path + _btnResetData._ClickSound.name;
			_btnResetData._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}

		if ( null != _btnHomeLink._ClickSound && false == cUtility.IsEmptyString(_btnHomeLink._ClickSound.name) )
		{
			Value = Path + _btnHomeLink._ClickSound.name;
			_btnHomeLink._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}

		if ( null != _btnEng._ClickSound && false == cUtility.IsEmptyString(_btnEng._ClickSound.name) )
		{
			Value = Path + _btnEng._ClickSound.name;
			_btnEng._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _btnKor._ClickSound && false == cUtility.IsEmptyString(_btnKor._ClickSound.name) )
		{
			Value = Path + _btnKor._ClickSound.name;
			_btnKor._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _btnJpn._ClickSound && false == cUtility.IsEmptyString(_btnJpn._ClickSound.name) )
		{
			Value = Path + _btnJpn._ClickSound.name;
			_btnJpn._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _btnSpa._ClickSound && false == cUtility.IsEmptyString(_btnSpa._ClickSound.name) )
		{
			Value = Path + _btnSpa._ClickSound.name;
			_btnSpa._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		
		if ( null != _btnCha._ClickSound && false == cUtility.IsEmptyString(_btnCha._ClickSound.name) )
		{
			Value = Path + _btnCha._ClickSound.name;
			_btnCha._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
		return (true);
	}
	
	/// <summary>
	/// English and Korea share one font setter. A language value outside the four cases leaves the
	/// four result texts unchanged.
	/// </summary>
	public void InitializeFonts(eLanguage Lang)
	{
		switch( Lang )
		{
		case eLanguage.English:
		case eLanguage.Korea:
			Fonts.s_Inst.SetKor_EngFont( _RestoreMsg );
			Fonts.s_Inst.SetKor_EngFont( _RestoreFailMsg );
			Fonts.s_Inst.SetKor_EngFont( _BackupMsg );
			Fonts.s_Inst.SetKor_EngFont( _BackupFailMsg );
			break;
		case eLanguage.Chana:
			Fonts.s_Inst.SetChanaFont( _RestoreMsg );
			Fonts.s_Inst.SetChanaFont( _RestoreFailMsg );
			Fonts.s_Inst.SetChanaFont( _BackupMsg );
			Fonts.s_Inst.SetChanaFont( _BackupFailMsg );
			break;
		case eLanguage.Japan:
			Fonts.s_Inst.SetJapanFont( _RestoreMsg );
			Fonts.s_Inst.SetJapanFont( _RestoreFailMsg );
			Fonts.s_Inst.SetJapanFont( _BackupMsg );
			Fonts.s_Inst.SetJapanFont( _BackupFailMsg );
			break;
		case eLanguage.Spain:
			Fonts.s_Inst.SetSpainFont( _RestoreMsg );
			Fonts.s_Inst.SetSpainFont( _RestoreFailMsg );
			Fonts.s_Inst.SetSpainFont( _BackupMsg );
			Fonts.s_Inst.SetSpainFont( _BackupFailMsg );
			break;
		}
	}
}
