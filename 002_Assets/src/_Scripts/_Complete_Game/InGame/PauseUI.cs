/*
 * Pause screen with mute, resume, quit, save-and-quit and save-backup controls. Init wires the
 * button events and registers their sounds. Every handler does nothing while the shared yes/no
 * popup is showing. Save-and-quit and backup open that popup with this class's Yes/No callbacks. A
 * backup result shows a message for a few seconds, cleared by Update on a real-time timer.
 */
using UnityEngine;

public class PauseUI : Screen2D
{
	#region ==================== Variables 
	/// <summary>
	/// Seconds a backup result message stays visible.
	/// </summary>
	public static float	s_BACKUPMESSAGE_INTERVAL	= 3f;

	public Toggle2D		_tglMute					= null;
	public Button2D		_btnResume					= null;
	public Button2D		_btnQuit					= null;
	public Button2D		_btnSaveAndQuit				= null;
	public Button2D		_btnBackup					= null;
	public TextMesh		_BackupMsg					= null;
	public TextMesh		_BackupMsg1					= null;
	public TextMesh		_BackupSuccessMsg			= null;
	public TextMesh		_BackupFailMsg				= null;

	/// <summary>
	/// 0 means no message is waiting to be cleared.
	/// </summary>
	public float		_ClearTextTime				= 0f;	// 화면메시지를 클리어할 시간
	#endregion

	protected override void Init()
	{
		_tglMute.AddEventListener( "release", OnMute );
		_btnResume.AddEventListener( "press", OnResume );
		_btnQuit.AddEventListener( "press", OnQuitGame );
		_btnSaveAndQuit.AddEventListener( "press", OnSaveAndQuit );
		_btnBackup.AddEventListener( "press", OnBackup );
		
		// A false result, from a missing SoundManager or a failed clip load, trips the assert.
		if( !InitButtonSounds() )	cUtility.Assert( false );

		_ClearTextTime			= 0f;

		// Both result messages start hidden; only OnYESBackup shows one.
		_BackupSuccessMsg.renderer.enabled	= false;
		_BackupFailMsg.renderer.enabled		= false;
	}

#region ==================== Update 
	protected void Update()
	{
		// The timer runs only while the screen is open. A message still visible when the screen
		// closes is hidden on the first update after reopening past the deadline.
		if( !IsOpen )	return;

		if( 0f != _ClearTextTime )
		{
			// realtimeSinceStartup is used because the game runs with timeScale 0 while paused.
			if( Time.realtimeSinceStartup > _ClearTextTime )
			{
				_ClearTextTime		= 0f;
				_BackupSuccessMsg.renderer.enabled	= false;
				_BackupFailMsg.renderer.enabled		= false;
			}
		}
	}
#endregion
#region ==================== Input Event 
	// 음소거버튼
	protected void OnMute( Event2D e )
	{
		// YesNo창이 열려있는가?
		if( GamePlayUIManager.s_Inst._YesNoPopupScr._IsPopupShow )	return;

		// The toggle's value after release; true plays the on sound and mutes.
		bool bMute	= _tglMute.val;
		// 버튼소리재생
		if( bMute )	SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglMute._OnSoundStr );
		else		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglMute._OffSoundStr );

		// 음소거설정을 바꿔준다.
		GameManager.s_Inst.SetSoundMute( bMute );
	}

	// 계속하기버튼
	protected void OnResume( Event2D e )
	{
		// YesNo창이 열려있는가?
		if( GamePlayUIManager.s_Inst._YesNoPopupScr._IsPopupShow )	return;
		
		// 버튼소리재생
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnResume._ClickSoundStr );
		// 일시정지 닫기
		GamePlayUIManager.s_Inst.OnClosePause();
	}


	// 종료버튼
	protected void OnQuitGame( Event2D e )
	{
		// YesNo창이 열려있는가?
		if( GamePlayUIManager.s_Inst._YesNoPopupScr._IsPopupShow )	return;
		
		// 버튼소리재생
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnQuit._ClickSoundStr );

		// Clears held input so the press doesn't carry into the stage-select scene.
		Input.ResetInputAxes();
		GameManager.s_Inst.LoadSceneStageSelect();
	}
	
	// 종료후저장버튼
	protected void OnSaveAndQuit( Event2D e )
	{
		// YesNo창이 열려있는가?
		if( GamePlayUIManager.s_Inst._YesNoPopupScr._IsPopupShow )	return;
		
		// 버튼소리재생
		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnSaveAndQuit._ClickSoundStr );
	
		// Yes버튼이벤트핸들러와 No버튼이벤트핸들러를 교체한다.
		GamePlayUIManager.s_Inst._YesNoPopupScr.SetPopup( OnYesSaveQuit, OnNoSaveQuit, ePOPUP_TYPE.SaveAndQuitRemind );
	}

	// 저장파일 백업버튼
	protected void OnBackup( Event2D e )
	{
		if( !GamePlayUIManager.s_Inst._YesNoPopupScr._IsPopupShow )
		{
			// Passes this screen's Yes/No handlers; they run when the popup's buttons are pressed,
			// not here.
			GamePlayUIManager.s_Inst._YesNoPopupScr.SetPopup( OnYESBackup, OnNOBackup, ePOPUP_TYPE.MakeBackup_InGame );
		}
	}
#endregion
#region ==================== YesNoPopup Callback 
	// Yes버튼을 누르면 파일백업하기
	public void OnYESBackup( Event2D e )
	{
		// Either result shows its message and sets the same deadline, so another backup within the
		// interval restarts the timer.
		if( !GameManager.s_Inst._Resource._XMLSave.MakeBackup() )
		{
			_BackupFailMsg.renderer.enabled = true;
			
			// 보여줄 시간을 계산
			_ClearTextTime	= Time.realtimeSinceStartup + s_BACKUPMESSAGE_INTERVAL;
		}
		else
		{
			_BackupSuccessMsg.renderer.enabled = true;
			
			// 보여줄 시간을 계산
			_ClearTextTime	= Time.realtimeSinceStartup + s_BACKUPMESSAGE_INTERVAL;
		}
	}
	
	// No버튼을 누르면 아무일도 하지 않는다.
	public void OnNOBackup( Event2D e )
	{
	}
	
	// Yes버튼을 누르면 파일을 저장후 종료
	public void OnYesSaveQuit( Event2D e )
	{
		// 저장시도
		GameManager.s_Inst._Resource.SaveContinueData( false );
		
		// 종료시도
		Application.Quit();
	}
	
	// No버튼을 누르면 아무일도 하지 않는다.
	public void OnNoSaveQuit( Event2D e )
	{
	}
#endregion
#region ==================== Start Helper 
	// 버튼에 의한 소리재생을 위해 리스트에 등록한다.
	private bool InitButtonSounds()
	{
		// 버튼소리재생(경로)
		string	BasePath		= SoundManager.s_PATH_BUTTONSOUNDPATH;
		SoundManager Mgr		= SoundManager.s_Inst;
		////////////////////////////////////
		// NULL체크
		if( null == Mgr )	return false;
		// Each control follows one pattern. It is skipped when it has no clip or the clip name is
		// empty; otherwise the path is stored on the control and registered. The first failed
		// AddClip stops the method with false.
		if( null != _tglMute._OnSound && !cUtility.IsEmptyString( _tglMute._OnSound.name ) )
		{
			string Path		= BasePath + _tglMute._OnSound.name;
			_tglMute._OnSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		if( null != _tglMute._OffSound && !cUtility.IsEmptyString( _tglMute._OffSound.name ) )
		{
			string Path		= BasePath + _tglMute._OffSound.name;
			_tglMute._OffSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		if( null != _btnQuit._ClickSound && !cUtility.IsEmptyString( _btnQuit._ClickSound.name ) )
		{
			string Path		= BasePath + _btnQuit._ClickSound.name;
			_btnQuit._ClickSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		if( null != _btnResume._ClickSound && !cUtility.IsEmptyString( _btnResume._ClickSound.name ) )
		{
			string Path		= BasePath + _btnResume._ClickSound.name;
			_btnResume._ClickSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		if( null != _btnSaveAndQuit._ClickSound && !cUtility.IsEmptyString( _btnSaveAndQuit._ClickSound.name ) )
		{
			string Path		= BasePath + _btnSaveAndQuit._ClickSound.name;
			_btnSaveAndQuit._ClickSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		return true;
	}
#endregion
#region ==================== Set Languase 
	public void InitializeFonts( eLanguage	Lang )
	{
		// Any other language keeps the current fonts.
		switch( Lang )
		{
		case eLanguage.Chana :	Fonts.s_Inst.SetChanaFont( _BackupMsg );	Fonts.s_Inst.SetChanaFont( _BackupMsg1 );	Fonts.s_Inst.SetChanaFont( _BackupSuccessMsg );	Fonts.s_Inst.SetChanaFont( _BackupFailMsg );	 break;	
		case eLanguage.Japan :	Fonts.s_Inst.SetJapanFont( _BackupMsg );	Fonts.s_Inst.SetJapanFont( _BackupMsg1 );	Fonts.s_Inst.SetJapanFont( _BackupSuccessMsg );	Fonts.s_Inst.SetJapanFont( _BackupFailMsg );	 break;
		case eLanguage.Spain :	Fonts.s_Inst.SetSpainFont( _BackupMsg );	Fonts.s_Inst.SetSpainFont( _BackupMsg1 );	Fonts.s_Inst.SetSpainFont( _BackupSuccessMsg );	Fonts.s_Inst.SetSpainFont( _BackupFailMsg );	 break;
		}
	}
#endregion
}
