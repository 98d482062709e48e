/*
 * Shows a monster's name and four elemental resistances as scaled bars and percentage texts. The
 * panel moves between a show and a hide position and toggles rendering. Closing is deferred:
 * SetClose stamps a real-time deadline, and Update hides the panel once it passes. While the panel
 * is shown, Update also schedules a close when the monster manager's appointed target is gone or
 * dead.
 */
using UnityEngine;

public class MonsterInfoUI : Screen2D
{
	#region ==================== Variables 
	/// <summary>
	/// Delay in seconds between SetClose and the panel hiding.
	/// </summary>
	public static float s_UICLOSE_INTERVAL			= 0.25f;
	public static Vector3 s_UI_HIDEPOS				= new Vector3( -2512f, 384f, 0f );
	public static Vector3 s_UI_SHOWPOS				= new Vector3( -512f, 384f, 0f );
	
	/// <summary>
	/// Full-size scale for every resistance bar, copied from the electric bar in Init; all four
	/// bars are scaled from it.
	/// </summary>
	public Vector3	_ProgressDefaultScale			= Vector3.zero;
	
	public Button2D	_btnClose						= null;
	public TextMesh	_txtMobName						= null;
		
	public Transform _ElecTrans						= null;
	public Transform _FireTrans						= null;
	public Transform _IceTrans						= null;
	public Transform _WindTrans						= null;
	
	public TextMesh	_txtElecRatio					= null;
	public TextMesh	_txtFireRatio					= null;
	public TextMesh	_txtIceRatio					= null;
	public TextMesh	_txtWindRatio					= null;

	public Transform _Trans							= null;
	/// <summary>
	/// Real-time deadline for hiding; 0 means no close is pending.
	/// </summary>
	public float	_CloseTime						= 0f;
	public bool		_bShow							= false;
	#endregion

	protected override void Init()
	{
		_CloseTime = 0f;
		_btnClose.AddEventListener( "press", OnCloseMobInfo );
		// Read here, before any SetMonsterInfomation call shrinks the bar.
		_ProgressDefaultScale			= _ElecTrans.localScale;
		
		_Trans.position					= s_UI_HIDEPOS;
		cUtility.EnableRender( _Trans, false );
		
		_bShow							= false;

		// A false result, from a missing SoundManager or a failed clip load, trips the assert.
		if( !InitButtonSounds() )	cUtility.Assert( false );
	}

#region ==================== Update 
	public void Update()
	{
		// Uses realtimeSinceStartup, which keeps running when timeScale is 0, so the panel still
		// hides while the game is paused. Example: SetClose at 10.0 sets 10.25, and the first
		// Update after 10.25 hides the panel.
		if( 0f != _CloseTime )
		{
			if( Time.realtimeSinceStartup > _CloseTime )
			{
				_Trans.position	= s_UI_HIDEPOS;
				cUtility.EnableRender( _Trans, false );
				_CloseTime	= 0f;

				_bShow		= false;
			}
		}

		if( _bShow )
		{
			// A target that becomes null or reaches Deaded closes the panel.
			if( null == GameManager.s_Inst._MonsterMgr._AppointTarget || eMonsterState.Deaded == GameManager.s_Inst._MonsterMgr._AppointTarget._eState )
			{
				SetClose();
			}
		}
	}
#endregion

#region ==================== Input Event 
	// 몹정보 닫기버튼
	protected void OnCloseMobInfo( Event2D e )
	{
		SetClose();
	}

	// 창닫기 셋팅
	public void SetClose()
	{
		// Only the first call sets a deadline, so repeated calls before hiding don't push it
		// later.
		if( 0f == _CloseTime )		_CloseTime = Time.realtimeSinceStartup + s_UICLOSE_INTERVAL;
	}

	public void SetMonsterInfomation( MonsterAI	Mob )
	{
		_Trans.position				= s_UI_SHOWPOS;
		_bShow						= true;
		// Cancels any pending close, so showing a new monster during the delay keeps the panel up.
		_CloseTime					= 0f;
		cUtility.EnableRender( _Trans, true );

		// 몹 정보 세팅	
		_txtMobName.text			= Mob._Name;

		float					ElecR		= Mob._ElecResist;
		float					FireR		= Mob._FireResist;
		float					IceR		= Mob._IceResist;
		float					WindR		= Mob._WindResist;
		Vector3					ElecD		= _ProgressDefaultScale;
		Vector3					FireD		= _ProgressDefaultScale;
		Vector3					IceD		= _ProgressDefaultScale;
		Vector3					WindD		= _ProgressDefaultScale;
		
		// Each resistance is clamped to 0..1 before scaling. Example: 1.3 becomes 1 and fills the
		// bar, and -0.2 becomes 0.
		if( 0f > ElecR )		ElecR = 0f;
		else if( 1f < ElecR )	ElecR = 1f;
		// Only y is scaled; x and z stay at the default.
		ElecD.y						= ElecR * _ProgressDefaultScale.y;
		if( 0f > FireR )		FireR = 0f;
		else if( 1f < FireR )	FireR = 1f;
		FireD.y						= FireR * _ProgressDefaultScale.y;
		if( 0f > IceR )			IceR = 0f;
		else if( 1f < IceR )	IceR = 1f;
		IceD.y						= IceR * _ProgressDefaultScale.y;
		if( 0f > WindR )		WindR = 0f;
		else if( 1f < WindR )	WindR = 1f;
		WindD.y						= WindR * _ProgressDefaultScale.y;
		
		_ElecTrans.localScale		= ElecD;
		_FireTrans.localScale		= FireD;
		_IceTrans.localScale		= IceD;
		_WindTrans.localScale		= WindD;
		
		// The int cast truncates, so 0.456 shows "45%".
		_txtElecRatio.text			= string.Format( "{0}%",(int)( ElecR * 100f ) );
		_txtFireRatio.text			= string.Format( "{0}%",(int)( FireR * 100f ) );
		_txtIceRatio.text			= string.Format( "{0}%",(int)( IceR * 100f ) );
		_txtWindRatio.text			= string.Format( "{0}%",(int)( WindR * 100f ) );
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
		// A control without a clip, or with an empty clip name, is skipped. Otherwise the built
		// path is stored on the button for later playback.
		if( null != _btnClose._ClickSound && !cUtility.IsEmptyString( _btnClose._ClickSound.name ) )
		{
			string Path		= BasePath + _btnClose._ClickSound.name;
			_btnClose._ClickSoundStr = Path;
			if( !Mgr.AddClip( Path ) )	return false;
		}
		return true;
	}
#endregion
#region ==================== Set Languase 
	public void InitializeFonts( eLanguage	Lang )
	{
		// Any other language value leaves the fonts unchanged.
		switch( Lang )
		{
		case eLanguage.Chana :	Fonts.s_Inst.SetChanaFont( _txtMobName );	Fonts.s_Inst.SetChanaFont( _txtElecRatio );		Fonts.s_Inst.SetChanaFont( _txtFireRatio );		Fonts.s_Inst.SetChanaFont( _txtIceRatio );		Fonts.s_Inst.SetChanaFont( _txtWindRatio );		break;
		case eLanguage.Japan :	Fonts.s_Inst.SetJapanFont( _txtMobName );	Fonts.s_Inst.SetJapanFont( _txtElecRatio );		Fonts.s_Inst.SetJapanFont( _txtFireRatio );		Fonts.s_Inst.SetJapanFont( _txtIceRatio );		Fonts.s_Inst.SetJapanFont( _txtWindRatio );		break;
		case eLanguage.Spain :	Fonts.s_Inst.SetSpainFont( _txtMobName );	Fonts.s_Inst.SetSpainFont( _txtElecRatio );		Fonts.s_Inst.SetSpainFont( _txtFireRatio );		Fonts.s_Inst.SetSpainFont( _txtIceRatio );		Fonts.s_Inst.SetSpainFont( _txtWindRatio );		break;
		}
	}
#endregion
}
