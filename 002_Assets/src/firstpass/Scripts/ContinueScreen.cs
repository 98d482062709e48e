/*
 * Holds the continue-game prompt on the stage-select screen. LoadContinueStrings fills three
 * message fields from the stage-select text table, picking one column by the current language.
 * Pressing the button opens a yes/no popup and puts the remove message in the detail panel. Yes
 * saves the continue flag and loads the stage stored on the scene's ContinueObject. Cancel puts
 * back the exist message.
 */
using UnityEngine;

public class ContinueScreen : Screen2D {
	public static ContinueScreen	s_Inst;
	
	public Button2D			_btnContinue;
	public string			_ContinueExistMsg;
	public string			_ContinueMsg;
	public string			_ContinueRemoveMsg;
	
	public static Vector3	s_START_POS = new Vector3( 576, 384, 0 );

	protected override void Init() {
		s_Inst = this;
		_btnContinue.AddEventListener( "press", OnContinue );
		transform.localPosition = s_START_POS;
	}
	
	/// <summary>
	/// Rows whose index parses to 0, 1 or 2 fill the exist, continue and remove messages, and any
	/// other index is skipped. cIndex goes through double.Parse and is then truncated, so "1.0"
	/// gives 1. A non-numeric cIndex throws. If the language matches none of the five cases, an
	/// empty string is stored. When two rows share an index, the later row wins.
	/// </summary>
	public void LoadContinueStrings()
	{
		ResourceData Res = StageSelecUIManager.s_Inst._ResourceMgr;
		
		for (int i = 0, iMax = Res._XMLTextStageSelect.GetSize(); i < iMax; ++i)
		{
			TextStageSelectDataSetEntity	Entity = Res._XMLTextStageSelect.Get( i );
			int MsgIdx = (int)(double.Parse(Entity.cIndex));
			string	Msg = string.Empty;
			switch( Res._eLanguage )
			{
			case eLanguage.Korea:
				Msg = Entity.cKo;
				break;
			case eLanguage.English:
				Msg = Entity.cEn;
				break;
			case eLanguage.Chana:
				Msg = Entity.cCh;
				break;
			case eLanguage.Japan:
				Msg = Entity.cJp;
				break;
			case eLanguage.Spain:
				Msg = Entity.cSp;
				break;
			}
			switch( MsgIdx )
			{
			case 0:
				_ContinueExistMsg = Msg;
				break;
			case 1:
				_ContinueMsg = Msg;
				break;
			case 2:
				_ContinueRemoveMsg = Msg;
				break;
			}
		}
	}
	
	/// <summary>
	/// Presses are ignored while the stage detail view is open. The click sound uses
	/// _ClickSoundStr, so it plays only once that path has been set on the button.
	/// </summary>
	protected void OnContinue( Event2D e ) {
		if( true == StageSelecUIManager.s_Inst._IsStageDetail )
		{
			return;
		}
		SoundManager.s_Inst.PlayEffect( Camera.allCameras[0].transform.position, _btnContinue._ClickSoundStr );
		StageSelecUIManager.s_Inst._YesNoPopupUI.SetPopup(OnPopupYESClicked, OnPopupCanceled, ePOPUP_TYPE.Continue );
		StageSelecUIManager.s_Inst._StageDetailUI._txtSysMsg.text = _ContinueRemoveMsg;
	}


	/// <summary>
	/// The stage to load comes from the ContinueObject found by its static name, and the asserts
	/// expect that object and its component to exist.
	/// </summary>
	public void OnPopupYESClicked(Event2D e)
	{
		StageSelecUIManager.s_Inst._ResourceMgr.SaveContinueData( true );
		
		GameObject ContinueObj = GameObject.Find( ContinueObject.s_CONTINUEOBJ_NAME );
		cUtility.Assert( null != ContinueObj );
		ContinueObject ContinueObjScr  = ContinueObj.GetComponent<ContinueObject>();
		cUtility.Assert( null != ContinueObjScr );
		StageSelecUIManager.s_Inst._StageDetailUI.SetStageLoad( ContinueObjScr._Episode, ContinueObjScr._Stage, ContinueObjScr._Difficulty );
	}

	public void OnPopupCanceled(Event2D e)
	{
		StageSelecUIManager.s_Inst._StageDetailUI._txtSysMsg.text = _ContinueExistMsg;
	}
	
	private bool InitButtonSounds()
	{
		string	Path = SoundManager.s_PATH_BUTTONSOUNDPATH;
		if( SoundManager.s_Inst == null )
		{
			SoundManager.s_Inst = GameObject.Find("AudioManager").GetComponent<SoundManager>();
		}
		SoundManager	Mgr = SoundManager.s_Inst;
			string	Value;
		
		
		if ( null != _btnContinue._ClickSound && false == cUtility.IsEmptyString(_btnContinue._ClickSound.name) )
		{
			Value = Path + _btnContinue._ClickSound.name;
			_btnContinue._ClickSoundStr = Value;
			if( false == Mgr.AddClip(Value) )
			{
				return (false);
			}
		}
			
		return (true);
	}
}
