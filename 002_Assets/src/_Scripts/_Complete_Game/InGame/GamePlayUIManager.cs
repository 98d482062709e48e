/*
 * Coordinates the in-game 2D screens. Awake looks up each screen component by scene object name,
 * Start grabs the 2D camera and UI layer mask and opens the tower-placement and active-skill
 * panels, and InitXMLData later loads tower data, strings and fonts. ScreenDidOpen and
 * ScreenDidClose keep screens apart: opening a pause, skill, fail or clear screen closes the play
 * panels, and closing pause or skill reopens them. Opening pause or the skill menu freezes
 * Time.timeScale, and closing it restores the scale from one shared saved value. Other scripts
 * reach the manager through the static s_Inst to route touches, tower clicks, results and tutorial
 * screen toggles.
 */
using UnityEngine;

public class GamePlayUIManager : Screen2DManager
{
	#region ==================== Variables
	/// <summary>
	/// Screen ids. ScreenDidOpen, ScreenDidClose and the tutorial methods compare them against
	/// Screen2D.id, so each screen's id must equal its constant here.
	/// </summary>
	protected const int _iGamePlayScr		= 0;
	protected const int _iPauseScr			= 1;
	protected const int _iSkillScr			= 2;
	protected const int _iTowerPlaceScr 	= 3;
	protected const int _iTowerUpgradeScr	= 4;
	protected const int _iGameFailScr		= 5;
	protected const int _iGameClearScr		= 6;
	protected const int _iGameActiveSkillScr= 7;
	
	/// <summary>
	/// Set by the constructor and cleared in OnDestroy, so it is null before the component exists
	/// and after it is destroyed.
	/// </summary>
	public static GamePlayUIManager	s_Inst;
	public static float	s_MenuCloseInterval = 0.3f;
	
	/// <summary>
	/// Filled in Start from the "UI" layer; UIHitTest raycasts only against this layer.
	/// </summary>
	public LayerMask 		_UILayerMask;
	
	public Screen2D			_GamePlayScr			= null;
	public Screen2D			_PauseScr				= null;
	public Screen2D			_SkillScr				= null;
	public Screen2D			_TowerPlaceScr			= null;
	public Screen2D			_TowerUpgradeScr		= null;
	public Screen2D			_GameFailScr			= null;
	public Screen2D			_GameClearScr			= null;
	public Screen2D			_ActiveSkillScr			= null;
	public ScenarioUI		_ScenarioUI				= null;
	public YesNoPopup		_YesNoPopupScr			= null;
	public MonsterInfoUI	_MonsterInfoScr			= null;

	/// <summary>
	/// -1 means no tower; OnTowerClicked compares it to spot a repeated click on the same tower.
	/// </summary>
	public int				_CurTowerIndex			= -1;		// ツールチップでタワーが表示される時の対象のタワーのインデックス
	/// <summary>
	/// Holds Time.timeScale as it was just before the skill menu or pause froze the game. Both
	/// share this one field, so closing either restores whatever value the most recent opening
	/// saved.
	/// </summary>
	public float			_LastTimeScale			= 0f;
	public Camera			_2DCam					= null;
	#endregion

	private GamePlayUIManager()
	{
		s_Inst = this;
	}

	public void OnDestroy()
	{
		s_Inst = null;
	}

	public void Start()
	{
		_2DCam = GameObject.Find( "2D Camera" ).camera;
		// One bit per layer: if "UI" were layer 5, the mask would be 1 << 5 = 32.
		_UILayerMask = 1 << LayerMask.NameToLayer( "UI" );

		// Launch comes from the base manager; the two panels are opened after it so they start
		// visible.
		Launch();
		_TowerPlaceScr.Open();
		_ActiveSkillScr.Open();
	}

	/// <summary>
	/// Must run after Awake, since it casts the screens found there to their concrete UI classes. A
	/// screen whose component is not that subclass gives null from the cast and throws. Tower data
	/// and strings are set before the fonts for the current language.
	/// </summary>
	public void InitXMLData()
	{
		( _TowerPlaceScr as TowerPlaceUI ).InitPlacedata( GameManager.s_Inst._Resource._XMLTowerList );

		// 言語情報の取得
		eLanguage Lang = GameManager.s_Inst._Resource._eLanguage;

		// 文字列の初期化
		_YesNoPopupScr.InitStrings();
		( _SkillScr as SkillUI ).InitSkillStrings();
		
		_YesNoPopupScr.InitializeFonts( Lang );
		( _ActiveSkillScr as ActiveSkillUI ).InitializeFonts( Lang );
		( _GamePlayScr as GamePlayUI ).InitializeFonts( Lang );
		_MonsterInfoScr.InitializeFonts( Lang );
		( _PauseScr as PauseUI ).InitializeFonts( Lang );
		_ScenarioUI.InitializeFonts( Lang );
		( _SkillScr as SkillUI ).InitializeFonts( Lang );
		( _TowerPlaceScr as TowerPlaceUI ).InitializeFonts( Lang );
		( _TowerUpgradeScr as TowerUpgradeUI ).InitializeFonts( Lang );
	}

	/// <summary>
	/// Each screen is looked up by its scene object name and asserted, so a renamed object or a
	/// missing component trips the assert before any other method uses the field.
	/// </summary>
	public void	Awake()
	{
		GameObject	GameScrGO	= GameObject.Find( "GamePlay" );			cUtility.Assert( null != GameScrGO );
		_GamePlayScr			= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _GamePlayScr );

		GameScrGO				= GameObject.Find( "Pause" );				cUtility.Assert( null != GameScrGO );
		_PauseScr				= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _PauseScr );

		GameScrGO				= GameObject.Find( "SkillMenu" );			cUtility.Assert( null != GameScrGO );
		_SkillScr				= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _SkillScr );

		GameScrGO				= GameObject.Find( "TowerPlace" );			cUtility.Assert( null != GameScrGO );
		_TowerPlaceScr			= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _TowerPlaceScr );

		GameScrGO				= GameObject.Find( "TowerUpgrade" );		cUtility.Assert( null != GameScrGO );
		_TowerUpgradeScr		= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _TowerUpgradeScr );
		
		GameScrGO				= GameObject.Find( "GameFail" );			cUtility.Assert( null != GameScrGO );
		_GameFailScr			= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _GameFailScr );
		
		GameScrGO				= GameObject.Find( "GameClear" );			cUtility.Assert( null != GameScrGO );
		_GameClearScr			= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _GameClearScr );
		
		GameScrGO				= GameObject.Find( "ActiveSkill" );			cUtility.Assert( null != GameScrGO );
		_ActiveSkillScr			= GameScrGO.GetComponent<Screen2D>();		cUtility.Assert( null != _ActiveSkillScr );
		
		GameScrGO				= GameObject.Find( "YesNoMsg" );			cUtility.Assert( null != GameScrGO );
		_YesNoPopupScr			= GameScrGO.GetComponent<YesNoPopup>();		cUtility.Assert( null != _YesNoPopupScr );

		GameScrGO				= GameObject.Find( "MonsterInfo" );			cUtility.Assert( null != GameScrGO );
		_MonsterInfoScr			= GameScrGO.GetComponent<MonsterInfoUI>();	cUtility.Assert( null != _MonsterInfoScr );
	}

	// UI히트테스트 체크
	public bool UIHitTest()
	{
		// With no touch, returns true without raycasting.
		if(0 >= cUtility.GetTouchCnt())	return true;

		Vector2	TouchPos	= cUtility.GetTouchPos(0);
		Ray ray				= _2DCam.ScreenPointToRay( TouchPos );
		RaycastHit hit;
		
		// Casts up to 200 units from the 2D camera, hitting only UI-layer colliders. Example: a
		// touch on an enabled Button2D returns false, while a touch on a disabled one or on plain
		// UI art returns true.
		if( Physics.Raycast( ray, out hit, 200.0f, _UILayerMask.value ) )
		{
			Button2D	Btn = hit.transform.GetComponent<Button2D>();
			Toggle2D	Tgl = hit.transform.GetComponent<Toggle2D>();
			
			if( null != Btn && Btn.isEnabled) return false;
			if( null != Tgl && Tgl.isEnabled )	return false;
			return true;
		}

		// A touch that misses all UI still returns false while any of these four full screens is
		// open.
		if( _GameFailScr.IsOpen || _GameClearScr.IsOpen || _PauseScr.IsOpen || _SkillScr.IsOpen )	return false;
		return true;
	}

	// 화면전환중이면 UI의 기능을 중지
	public override void TransitionDidBegin()
	{
		// QuadUI.Interactive is a static flag, so this turns off input for every quad UI until
		// TransitionDidEnd sets it back; OnTowerClicked also checks it.
		QuadUI.Interactive	= false;
    }

	// 화면전환종료
	public override void TransitionDidEnd()
	{
		QuadUI.Interactive	= true;
	}

	// 화면을 닫는 완료 이벤트
	public override void ScreenDidClose( Screen2D	scr )
	{
		// Only pause and skill closing restore the play panels; fail and clear closing do nothing
		// here.
		switch( scr.id )
		{
		// The tower-placement panel is reopened only when the player script's _IsHold is false.
		case _iPauseScr	:			_GamePlayScr.Open();	_ActiveSkillScr.Open();	if( !GameManager.s_Inst._PlayerScript._IsHold )	_TowerPlaceScr.Open();							break;
		case _iSkillScr	:			_GamePlayScr.Open();	_ActiveSkillScr.Open();	if( !GameManager.s_Inst._PlayerScript._IsHold )	_TowerPlaceScr.Open();							break;
		}
	}

	// 화면을 여는 완료 이벤트
	public override void ScreenDidOpen( Screen2D	scr )
	{
		switch( scr.id )
		{
		// Close only acts on open screens, so these calls do nothing to a panel that is already
		// shut. The monster info is scheduled to close rather than closed at once.
		case _iPauseScr	:			Close( _GamePlayScr );	Close( _TowerPlaceScr );	Close( _TowerUpgradeScr );	Close( _ActiveSkillScr );		_MonsterInfoScr.SetClose();	break;
		case _iSkillScr	:			Close( _GamePlayScr );	Close( _TowerPlaceScr );	Close( _TowerUpgradeScr );	Close( _ActiveSkillScr );		_MonsterInfoScr.SetClose();	break;
		// Placement and upgrade panels never stay open together: opening placement hides upgrade.
		case _iTowerPlaceScr :												Close( _TowerUpgradeScr );																						break;
		case _iGameFailScr	:		Close( _GamePlayScr );	Close( _TowerPlaceScr );	Close( _TowerUpgradeScr );	Close( _ActiveSkillScr );		_MonsterInfoScr.SetClose();	break;
		case _iGameClearScr	:		Close( _GamePlayScr );	Close( _TowerPlaceScr );	Close( _TowerUpgradeScr );	Close( _ActiveSkillScr );		_MonsterInfoScr.SetClose();	break;
		}
	}

	// UI창 강제 닫기
	private void Close( Screen2D	Scr )
	{
		// Guard so a screen that isn't open is never told to close.
		if( Scr.IsOpen )	Scr.Close();
	}
	#region ==================== PauseUI 
	// 음소거 유지
	public void SetMuteOption( bool bMute )
	{
		// Sets the pause screen's mute toggle to a value chosen elsewhere; assumes _PauseScr is a
		// PauseUI.
		PauseUI		_PauseUI	= _PauseScr as PauseUI;
		_PauseUI._tglMute.SetVal( bMute );
	}
	#endregion

	#region ==================== TowerUpgradeUI (TowerUpgrade, TowerPlace) 
	// 건설된 타워 클릭 (건설된 타워 클릭시 끌지 않으므로 상관없다, GamePlayUI에서 호출)
	public void OnTowerClicked( TowerAI	Tower )
	{
		// Clicks are ignored during screen transitions.
		if( !QuadUI.Interactive )											return;
		// A second click on the tower whose upgrade panel is already showing is ignored, so the
		// panel isn't refilled or reopened. Clicking a different tower while the panel is open
		// refreshes the info and calls Open again.
		if( _TowerUpgradeScr.IsOpen && _CurTowerIndex == Tower._TowerID )	return;

		_CurTowerIndex			= Tower._TowerID;
		( _TowerUpgradeScr as TowerUpgradeUI ).SetTowerInfo( Tower, true );
		_TowerUpgradeScr.Open();
	}

	// 타워를 클식시키는데 사용된 cell을 다시 클릭했을 때 tooltip을 사라지도록 한다.
	public void CancelTowerClick()
	{
		if( _TowerUpgradeScr.IsOpen )
		{
			// Reset so the next click on the same tower reopens the panel instead of counting as a
			// repeat.
			_CurTowerIndex		= -1;
			Close( _TowerUpgradeScr );
		}
	}
	#endregion

	#region ==================== GamePlayUI 
	// 스킬창이 열려있는 상태가 아니면 연다
	public bool OnOpenSkillMenu()
	{
		if( !_SkillScr.IsOpen )
		{
			_SkillScr.Open();
			// Saved before freezing. If the menu is already open, the method returns false and
			// leaves both the saved value and the time scale alone.
			_LastTimeScale		= Time.timeScale;
			Time.timeScale		= 0f;
			return true;
		}
		return false;
	}

	// 스킬창이 닫기
	public void OnCloseSkillMenu()
	{
		Close( _SkillScr );
		// Restores the saved scale even if the menu was already closed.
		Time.timeScale		= _LastTimeScale;
	}

	// 게임이 일시정지되어있는 상태가 아니면 일시정지상태개시
	public bool OnGamePaused()
	{
		if( !_PauseScr.IsOpen )
		{
			_PauseScr.Open();
			_LastTimeScale		= Time.timeScale;
			Time.timeScale		= 0f;
			return true;
		}
		return false;
	}

	// 일시정지화면을 닫기
	public void OnClosePause()
	{
		Close( _PauseScr );
		Time.timeScale		= _LastTimeScale;
	}

	#region ==================== Game Result
	// 게임에서 승리알림
	public void OnGameClearNFY( int MaxGateHP, int CurGateHP, int KillCount, int MissCount )
	{
		// The result screen component must be a GameClearUI; results are set before Open so the
		// screen shows them on opening.
		GameClearUI		_GameClearUI	= _GameClearScr as GameClearUI;
		cUtility.Assert( null != _GameClearUI );
		_GameClearUI.SetResultData( MaxGateHP, CurGateHP, KillCount, MissCount );
		_GameClearScr.Open();
	}

	// 게임에서 패배알림
	public void OnGameFailedNFY()
	{
		_GameFailScr.Open();		
	}
	#endregion
	#endregion

	#region ==================== TowerPlaceUI 
	// 타워제작시도
	public void PlaceTowerRequest()
	{
		( _TowerPlaceScr as TowerPlaceUI ).PlaceTower();
	}
	#endregion

	// 언어설정 변경
	public void SetLanguageOption( eLanguage Lang )
	{
		( _TowerUpgradeScr as TowerUpgradeUI ).SetLanguageOption( Lang );
	}

	/// <summary>
	/// Forwards the completion to the active-skill panel; assumes that screen component is an
	/// ActiveSkillUI.
	/// </summary>
	public void ActiveSkillUseComplete()
	{
		( _ActiveSkillScr as ActiveSkillUI ).ActiveSkillCompleteNotify();
	}

	#region ==================== Other Method 
	// 타워제작모드일 때에 타워업그레이드창을 닫아줘야 한다.
	public void	OnTowerPlaceMode()
	{
		Close( _TowerUpgradeScr );
	}

	// 모든 UI를 닫는다. (해킹방지용, 개별스크린이 닫혀있은 상태에서 곧 게임중지가 될 가능성이 있을 때)
	public void CloseAllScreen()
	{
		// Covers the eight managed screens only; the popup, monster info and scenario panels are
		// left as they are.
		Close( _GamePlayScr );
		Close( _PauseScr );
		Close( _SkillScr );
		Close( _TowerPlaceScr );
		Close( _TowerUpgradeScr );
		Close( _GameFailScr );
		Close( _GameClearScr );
		Close( _ActiveSkillScr );
	}
	
	// 모든 UI가 닫혀있음을 확인한다. (해킹방지용, 개별스크린이 닫혀있은 상태에서 곧 게임중지가 될 가능성이 있을 때)
	public bool IsAllClosedScreen()
	{
		// Compares state with Closed for each of the eight screens; the first one not Closed gives
		// false.
		if( ScreenState.Closed != _GamePlayScr.state )		return false;
		if( ScreenState.Closed != _PauseScr.state )			return false;
		if( ScreenState.Closed != _SkillScr.state )			return false;
		if( ScreenState.Closed != _TowerPlaceScr.state )	return false;
		if( ScreenState.Closed != _TowerUpgradeScr.state )	return false;
		if( ScreenState.Closed != _GameFailScr.state )		return false;
		if( ScreenState.Closed != _GameClearScr.state )		return false;
		if( ScreenState.Closed != _ActiveSkillScr.state )	return false;
		return true;
	}

	// (Tutorial용) 지정된 UI창을 화면에 나타나고 사라지게 한다.
	public void OpenUIScreenByType( int iType, bool bOpen )
	{
		// An id outside the eight constants does nothing.
		switch( iType )
		{
		case _iGamePlayScr :		SetOpenUIScreen( _GamePlayScr,			bOpen );	break;
		case _iPauseScr :			SetOpenUIScreen( _PauseScr,				bOpen );	break;
		case _iSkillScr :			SetOpenUIScreen( _SkillScr,				bOpen );	break;
		case _iTowerPlaceScr :		SetOpenUIScreen( _TowerPlaceScr,		bOpen );	break;
		case _iTowerUpgradeScr :	SetOpenUIScreen( _TowerUpgradeScr,		bOpen );	break;
		case _iGameFailScr :		SetOpenUIScreen( _GameFailScr,			bOpen );	break;
		case _iGameClearScr :		SetOpenUIScreen( _GameClearScr,			bOpen );	break;
		case _iGameActiveSkillScr:	SetOpenUIScreen( _ActiveSkillScr,		bOpen );	break;
		}
	}

	// UI창을 화면에 나타나고 사라지게 하기
	private void SetOpenUIScreen( Screen2D TargetScr, bool bOpen )
	{
		if( bOpen )
		{
			// Opening an already open screen is skipped, matching the guard in Close.
			if( !TargetScr.IsOpen )	TargetScr.Open();
		}
		else								Close( TargetScr );
	}
	
	// (Tutorial용) 명령완료여부 판정하기
	public bool IsOpenCompletedScreenByType( int iType, bool bOpen )
	{
		switch( iType )
		{
		case _iGamePlayScr :		return IsOpenUICompleted( _GamePlayScr,				bOpen );
		case _iPauseScr :			return IsOpenUICompleted( _PauseScr,				bOpen );
		case _iSkillScr :			return IsOpenUICompleted( _SkillScr,				bOpen );
		case _iTowerPlaceScr :		return IsOpenUICompleted( _TowerPlaceScr,			bOpen );
		case _iTowerUpgradeScr :	return IsOpenUICompleted( _TowerUpgradeScr,			bOpen );
		case _iGameFailScr :		return IsOpenUICompleted( _GameFailScr,				bOpen );
		case _iGameClearScr :		return IsOpenUICompleted( _GameClearScr,			bOpen );
		case _iGameActiveSkillScr:	return IsOpenUICompleted( _ActiveSkillScr,			bOpen );
		}

		// An unknown id counts as completed, so a tutorial step with such an id never waits.
		return true;
	}

	// 화면 열고 닫기 완료되었음을 확인
	private bool IsOpenUICompleted( Screen2D TargetScr, bool bOpen )
	{
		// Example: bOpen true needs state Open and bOpen false needs state Closed; any other
		// pairing gives false.
		if( bOpen && ( ScreenState.Open     == TargetScr.state ) )	return true;
		if( !bOpen && ( ScreenState.Closed == TargetScr.state ) )		return true;
		return false;
	}
	#endregion
}
