/*
 * Drives the stage detail popup, which shows one stage's difficulty, recommended level range, best
 * rank and clear time, and starts the gameplay scene after a countdown. SetPopup fills the fields
 * from the save data and the stage list, and SetDifficultyInfomation then refreshes the badges,
 * the clear info and the start button. Update is the only place that moves the panel in or out. It
 * bases this on whether _Episode and _Stage are both positive and keeps
 * StageSelecUIManager._IsStageDetail in step. SetStageLoad saves the choice and sets
 * _GameStartTime, and Update loads the gameplay scene once that time has passed.
 */
using UnityEngine;


// 재시작 팝업 윈도우. 
// 스테이지 재시작을 위해 스테이지 정보를 저장하고,
// 스테이지 최초 진입 및 재시작 전 타이머 표현
// 난이도, 클리어 랭크, 클리어 시간, 메시지 표시
public class StageDetailUI : Screen2D
{
	/// <summary>
	/// Seconds from SetStageLoad until Update loads the gameplay scene.
	/// </summary>
	public static float s_GAMESTART_INTERVAL = 3;
	/// <summary>
	/// Seconds from a cancel press until Update clears the stage and hides the panel.
	/// </summary>
	public static float s_CLOSEPOPUP_INTERVAL = 0.7f;
	/// <summary>
	/// Hiding parks the panel off-screen with rendering off. Update only moves it back to SHOWPOS;
	/// rendering is turned back on by SetPopup.
	/// </summary>
	public static Vector3 s_UI_HIDEPOS = new Vector3(-2512, 384, -10);
	public static Vector3 s_UI_SHOWPOS = new Vector3(-512, 384, -10);
	/// <summary>
	/// Tint for the start button while the selected difficulty is locked.
	/// </summary>
	public static Color s_DISABLE_COLOR = new Color(1, 1, 1, 0.4f);
	public static Color s_ENABLE_COLOR = Color.white;

	public Transform _Trans;
	public Button2D _btnNextDifficulty;
	public Button2D _btnPrevDifficulty;
	public Button2D _btnStart;
	public Button2D _btnCancel;
	public TextMesh _txtStage;
	public TextMesh _txtRemindLv;
	public TextMesh _txtSysMsg;
	public TextMesh _txtClearTime;
	public Element2D _staNormal;
	public Element2D _staHard;
	public Element2D _staHell;
	public Transform _RankS;
	public Transform _RankA;
	public Transform _RankB;
	public Transform _RankC;
	public Transform _RankD;
	public Transform _staLoadTimer;
	
	public static string s_STAGE_NAME_STR = " - ";
	public static string s_REMINDLV_STR = "~";	
	public static string s_TIME_IDENTIFIER = ":";

	/// <summary>
	/// When both are positive the panel should be shown; Update hides it when either is 0 or less.
	/// </summary>
	public int _Episode;
	public int _Stage;
	public eDIFFICULTY _SelectedDifficulty;
	public int _RemindMinLv;
	public int _RemindMaxLv;
	public int _HardRemindMinLv;
	public int _HardRemindMaxLv;
	public int _HellRemindMinLv;
	public int _HellRemindMaxLv;
	/// <summary>
	/// Absolute Time.time at which Update clears the stage; 0 means no close is pending.
	/// </summary>
	public float _CloseTime;
	public eRANK _ClearRank;
	public eRANK _HardClearRank;
	public eRANK _HellClearRank;
	public float _LastClearTime;
	public float _LastHardClearTime;
	public float _LastHellClearTime;
	/// <summary>
	/// Rank needed on the previous difficulty to unlock Hard and Hell; eRANK.Error means there is
	/// no requirement.
	/// </summary>
	public eRANK _HardReqRank;
	public eRANK _HellReqRank;
	public string _HellHelpMsg = string.Empty;

	/// <summary>
	/// Absolute Time.time for the scene load; 0 means nothing is scheduled, and SetStageLoad
	/// refuses to run while it is nonzero.
	/// </summary>
	public float _GameStartTime;
	/// <summary>
	/// Set once loading starts and only reset in Init; while it is set, SetPopup, the difficulty
	/// buttons and cancel are ignored.
	/// </summary>
	public bool _bGameStarting;

	protected override void Init()
	{
		ClearDatas();		
		_btnNextDifficulty.AddEventListener("press", OnNextDifficulty);
		_btnPrevDifficulty.AddEventListener("press", OnPrevDifficulty);
		_btnStart.AddEventListener("press", OnStart);
		_btnCancel.AddEventListener("press", OnCancel);

		_Trans = transform;
		_Trans.position = s_UI_HIDEPOS;
		cUtility.EnableRender(_Trans, false);
		_txtSysMsg.text = string.Empty;

		if(false == InitButtonSounds())
			cUtility.Assert(false);

		// Zeroing the start time keeps Update from loading the gameplay scene.
		_GameStartTime = 0;
		_bGameStarting = false;
	}

	public void SetPopup(int Episode, int Stage)
	{		
		// Ignored during a countdown, so the stage being started cannot be swapped.
		if(_bGameStarting)
			return;

		ClearDatas();
		_Stage = Stage;
		_Episode = Episode;
		cUtility.EnableRender(_Trans, true);
		cUtility.EnableRender(_staLoadTimer, false);
		
		// The first difficulty shown is the last one stored in the player save data.
		_SelectedDifficulty = (eDIFFICULTY)StageSelecUIManager.s_Inst._ResourceMgr._XMLSave._SaveData._Entity._SelectedDifficulty;
		StageSelecUIManager.s_Inst._ResourceMgr._XMLSave.GetStageClearRank(_Episode, _Stage, 
																			out _ClearRank,
																			out _HardClearRank,
																			out _HellClearRank,
																			out _LastClearTime,
																			out _LastHardClearTime,
																			out _LastHellClearTime);
		
		StageList StList = StageSelecUIManager.s_Inst._ResourceMgr._XMLStageList;		
		// Stage list values are text, parsed as double and truncated, so "3.0" becomes 3. The loop
		// does not break, so a later matching row overwrites an earlier one. If no row matches,
		// the required ranks, the Hard and Hell levels and the help message keep their previous
		// values.
		for(int i = 0, iTotal = StageSelecUIManager.s_Inst._ResourceMgr._XMLStageList.GetSize();
			iTotal > i;
			++i)
		{
			StageListDataSetEntity Data = StList.Get(i);
			int iEpisode;
			int iStage;
			iEpisode = (int)(double.Parse(Data.cEpisode));
			iStage = (int)(double.Parse(Data.cStage));
			if(_Stage == iStage && _Episode == iEpisode)
			{
				_HardReqRank = (eRANK)(int)(double.Parse(Data.cHardReqRank));
				_HellReqRank = (eRANK)(int)(double.Parse(Data.cHellReqRank));
				
				_RemindMinLv = (int)(double.Parse(Data.cNormalRemindMinLv));
				_RemindMaxLv = (int)(double.Parse(Data.cNormalRemindMaxLv));

				_HardRemindMinLv = (int)(double.Parse(Data.cHardRemindMinLv));
				_HardRemindMaxLv = (int)(double.Parse(Data.cHardRemindMaxLv));	
				
				_HellRemindMinLv = (int)(double.Parse(Data.cHellRemidMinLv));
				_HellRemindMaxLv = (int)(double.Parse(Data.cHellRemindMaxLv));

				// A language not listed here leaves _HellHelpMsg unchanged.
				switch(StageSelecUIManager.s_Inst._ResourceMgr._eLanguage)
				{
					case eLanguage.Korea:
						_HellHelpMsg = Data.cHellOpenMsgK;
						break;
					case eLanguage.English:
						_HellHelpMsg = Data.cHellOpenMsgE;
						break;
					case eLanguage.Chana:
						_HellHelpMsg = Data.cHellOpenMsgC;
						break;
					case eLanguage.Japan:
						_HellHelpMsg = Data.cHellOpenMsgJ;
						break;
					case eLanguage.Spain:
						_HellHelpMsg = Data.cHellOpenMsgS;
						break;					
 				}
			}
		}

		// For example, episode 2 and stage 5 display as "2 - 5".
		_txtStage.text = _Episode.ToString() + s_STAGE_NAME_STR + _Stage.ToString();
		// Called after every field is loaded, because it reads all of them.
		SetDifficultyInfomation();
	}

	public void Update()
	{
		// Once the close time passes, zeroing the episode and stage lets the next block hide the
		// panel in the same frame.
		if(_CloseTime != 0 && Time.time > _CloseTime)
		{
			_Episode = 0; 
			_Stage = 0;
			_CloseTime = 0;
		}

		// The panel is only moved when _IsStageDetail changes, so its position is not rewritten
		// every frame.
		if(0 >= _Episode || 0 >= _Stage)
		{
			if(StageSelecUIManager.s_Inst._IsStageDetail)
			{
				_Trans.position = s_UI_HIDEPOS;
				cUtility.EnableRender(_Trans, false);
				StageSelecUIManager.s_Inst._IsStageDetail = false;
			}
		}
		else
		{
			if(false == StageSelecUIManager.s_Inst._IsStageDetail)
			{	
				_Trans.position = s_UI_SHOWPOS;
				StageSelecUIManager.s_Inst._IsStageDetail = true;
			}
		}

		// 로딩 클로징
		if(0 != _GameStartTime && Time.time > _GameStartTime)
		{
			// With the 3 second interval, a start at time 10 loads the gameplay scene on the first
			// frame after 13.
			cUtility.EnableRender(_staLoadTimer, false);
			Application.LoadLevel("Scene_GamePlay");		
		}
	}

	// 게임 플레이씬으로 넘어가기 전 스테이지 정보를 저장하거나, 여러가지 팝업 종료 및 로딩화면 끈다.
	public void SetStageLoad(int Episode, int StageNum, eDIFFICULTY eDifficulty)
	{
		// Only negative numbers are rejected, because the tutorial uses 0 and 0. A pending start
		// makes repeat calls do nothing, so a double press cannot save twice.
		if(0 > Episode || 0 > StageNum || 0 != _GameStartTime)
			return;	

		//SaveData 에 에피소드 스테이지 저장	
		StageSelecUIManager.s_Inst._ResourceMgr._XMLSave.UpdateSelectStageData(Episode, StageNum, eDifficulty);
		StageSelecUIManager.s_Inst._ResourceMgr._XMLSave.SavePlayer(StageSelecUIManager.s_Inst._ResourceMgr._LastVersionStr);
		
		// Time.time follows timeScale, so if the scale were still 0 the start deadline would never
		// be reached.
		Time.timeScale = 1;
		Input.ResetInputAxes();

		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStart._ClickSoundStr);
		// Update watches this deadline; the panel itself stays up until the scene changes.
		_GameStartTime = Time.time + s_GAMESTART_INTERVAL;
		_bGameStarting = true;
		QuadUI.Interactive = false;
		cUtility.EnableRender(_staLoadTimer, true);
	}

	public void OnNextDifficulty(Event2D e) 
	{
		if(StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow || _bGameStarting)
			return;

		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnNextDifficulty._ClickSoundStr);
		// Clamped, so pressing next at Hell keeps Hell; this relies on the enum ordering Normal
		// below Hell.
		_SelectedDifficulty = _SelectedDifficulty + 1;
		if(eDIFFICULTY.Hell < _SelectedDifficulty)
			_SelectedDifficulty = eDIFFICULTY.Hell;

		SetDifficultyInfomation();
	}

	public void OnPrevDifficulty(Event2D e) 
	{
		if(StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow || _bGameStarting)
			return;
	
		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnPrevDifficulty._ClickSoundStr);
		// Clamped, so pressing previous at Normal keeps Normal.
		_SelectedDifficulty = _SelectedDifficulty - 1;
		if(eDIFFICULTY.Normal > _SelectedDifficulty)
			_SelectedDifficulty = eDIFFICULTY.Normal;

		SetDifficultyInfomation();
	}

	public void OnStart(Event2D e) 
	{		
		// Unlike the other handlers, this one proceeds when no popup is shown or when a start is
		// already under way. In the second case, SetStageLoad's _GameStartTime check stops a
		// second load.
		if(!StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow || _bGameStarting)
		{
			// If a continue arrow exists, the start waits for a RemoveContinue confirmation: YES
			// goes to OnPopupYESClicked and cancel goes to OnPopupCanceled.
			if(null == GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME))
				SetStageLoad(_Episode, _Stage, _SelectedDifficulty);
			else
			{
				//이어하기 화살표 삭제 후 진행
				StageSelecUIManager.s_Inst._YesNoPopupUI.SetPopup(OnPopupYESClicked, OnPopupCanceled, ePOPUP_TYPE.RemoveContinue);	
				_txtSysMsg.text = ContinueScreen.s_Inst._ContinueMsg;
			}
		}
	}

	public void OnCancel(Event2D e) 
	{
		if(StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow || _bGameStarting)
			return;		
		
		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnCancel._ClickSoundStr);
		// The close is deferred, so a press at time 20 hides the panel on the first Update after
		// 20.7.
		_CloseTime = Time.time + s_CLOSEPOPUP_INTERVAL;
	}

	private void ClearDatas()
	{
		_RemindMinLv = 0;
		_RemindMaxLv = 0;
		_LastClearTime = 0f;
		_LastHardClearTime = 0f;
		_LastHellClearTime = 0f;
		// Error means "not cleared". CheckStartButtonEnable treats it as locked, and SetClearInfo
		// shows no rank icon for it.
		_ClearRank = eRANK.Error;
		_HardClearRank = eRANK.Error;
		_HellClearRank = eRANK.Error;
	}

	private void SetDifficultyInfomation()
	{
		// Exactly one difficulty badge is shown, and the level range appears as, for example,
		// "10~15".
		switch(_SelectedDifficulty)
		{
			case eDIFFICULTY.Normal:				
				_staNormal.renderer.enabled = true;
				_staHard.renderer.enabled = false;
				_staHell.renderer.enabled = false;
				_txtRemindLv.text = _RemindMinLv.ToString() + s_REMINDLV_STR + _RemindMaxLv.ToString();
				SetClearInfo(_ClearRank, _LastClearTime);
				break;
				
			case eDIFFICULTY.Hard:	
				_staNormal.renderer.enabled = false;
				_staHard.renderer.enabled = true;
				_staHell.renderer.enabled = false;
				_txtRemindLv.text = _HardRemindMinLv.ToString() + s_REMINDLV_STR + _HardRemindMaxLv.ToString();	
				SetClearInfo(_HardClearRank, _LastHardClearTime);
				break;
			
			case eDIFFICULTY.Hell:	
				_staNormal.renderer.enabled = false;
				_staHard.renderer.enabled = false;
				_staHell.renderer.enabled = true;
				_txtRemindLv.text = _HellRemindMinLv.ToString() + s_REMINDLV_STR + _HellRemindMaxLv.ToString();
				SetClearInfo(_HellClearRank, _LastHellClearTime);
				break;
		}

		// This runs last so that its system message replaces whatever text was shown before.
		CheckStartButtonEnable();
	}

	private void CheckStartButtonEnable()
	{
		bool bEnable = true;
		// Hard is gated by the Normal clear rank, and Hell by the Hard clear rank. It stays locked
		// when that stage is uncleared or when its rank's enum value is greater than the required
		// one.
		if(eDIFFICULTY.Hard == _SelectedDifficulty && eRANK.Error != _HardReqRank)
		{
			//클리어 되지 않았거나, 요구 랭크보다 낮으면 enable false
			if(eRANK.Error == _ClearRank || (int)_ClearRank > (int)_HardReqRank)
				bEnable = false;
		}
		else if(eDIFFICULTY.Hell == _SelectedDifficulty && eRANK.Error != _HellReqRank)
		{
			//클리어 되지 않았거나, 요구 랭크보다 낮으면 enable false
			if(eRANK.Error == _HardClearRank || (int)_HardClearRank > (int)_HellReqRank)
				bEnable = false;
		}

		if(false == bEnable)
		{
			_btnStart.Disable();
			_btnStart.renderer.material.color = s_DISABLE_COLOR;
			// The Hell help text is the locked message in both the Hard and Hell cases.
			_txtSysMsg.text = _HellHelpMsg;
		}
		else
		{
			_btnStart.Enable();
			_btnStart.renderer.material.color = s_ENABLE_COLOR;
			
			// If ContinueScreen is absent, the message is cleared.
			if(null != ContinueScreen.s_Inst)
				_txtSysMsg.text = ContinueScreen.s_Inst._ContinueExistMsg;
			else
				_txtSysMsg.text = string.Empty;
		}
	}

	private void SetClearInfo(eRANK Rank, float ClearTime)
	{
		//시간
		int iClearMin = (int)ClearTime / 60;
		float fClearSec = ClearTime - iClearMin * 60;
		int iClearSec = (int)fClearSec;
		int iClearMSec = (int)((fClearSec - iClearSec) * 100);//소숫점 단위 미리 세컨드로 계산

		_txtClearTime.text = iClearMin.ToString() + s_TIME_IDENTIFIER + iClearSec.ToString() + s_TIME_IDENTIFIER + iClearMSec.ToString();

		// Any other rank, including Error, hides all five rank icons.
		switch(Rank)
		{
			case eRANK.S:
				_RankS.renderer.enabled = true;
				_RankA.renderer.enabled = false;
				_RankB.renderer.enabled = false;
				_RankC.renderer.enabled = false;
				_RankD.renderer.enabled = false;
				break;

			case eRANK.A:
				_RankS.renderer.enabled = false;
				_RankA.renderer.enabled = true;
				_RankB.renderer.enabled = false;
				_RankC.renderer.enabled = false;
				_RankD.renderer.enabled = false;
				break;

			case eRANK.B:
				_RankS.renderer.enabled = false;
				_RankA.renderer.enabled = false;
				_RankB.renderer.enabled = true;
				_RankC.renderer.enabled = false;
				_RankD.renderer.enabled = false;
				break;

			case eRANK.C:
				_RankS.renderer.enabled = false;
				_RankA.renderer.enabled = false;
				_RankB.renderer.enabled = false;
				_RankC.renderer.enabled = true;
				_RankD.renderer.enabled = false;
				break;

			case eRANK.D:
				_RankS.renderer.enabled = false;
				_RankA.renderer.enabled = false;
				_RankB.renderer.enabled = false;
				_RankC.renderer.enabled = false;
				_RankD.renderer.enabled = true;
				break;

			default:
				_RankS.renderer.enabled = false;
				_RankA.renderer.enabled = false;
				_RankB.renderer.enabled = false;
				_RankC.renderer.enabled = false;
				_RankD.renderer.enabled = false;
				break;
		}
	}

	public void OnPopupYESClicked(Event2D e)
	{
		StageSelecUIManager.s_Inst._ResourceMgr.SaveContinueData(true);

		// With a valid stage in the open panel, the arrow is destroyed and that stage starts.
		// Otherwise the stage comes from the ContinueObject component on the arrow, which must
		// exist.
		GameObject ContinueObj			= GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME);

		//Stage 에서 진행될 경우
		if(0 < _Episode && 0 < _Stage && StageSelecUIManager.s_Inst._IsStageDetail)
		{
			StageSelecUIManager.s_Inst._ResourceMgr.SaveContinueData(true);
			//삭제 해야할 arrow 오브젝트가 있으면 삭제
			if(null != ContinueObj)
				Destroy(ContinueObj);

			SetStageLoad(_Episode, _Stage, _SelectedDifficulty);
		}
		else
		{
			//arrow 클릭 후 선택한 스테이지 ( 변경된 값은 이미 저장 되어 있을 것이다. )
			cUtility.Assert(null != ContinueObj);
			ContinueObject ContinueObjScr			= ContinueObj.GetComponent<ContinueObject>();
			cUtility.Assert(null != ContinueObjScr);

			// Starts the episode, stage and difficulty stored on the arrow instead of the panel's
			// selection.
			SetStageLoad(ContinueObjScr._Episode, ContinueObjScr._Stage, ContinueObjScr._Difficulty);		
		}
	}

	public void OnPopupCanceled(Event2D e)
	{		
		// Restores the continue-exists message that OnStart replaced with _ContinueMsg.
		if(null != ContinueScreen.s_Inst)
			_txtSysMsg.text = ContinueScreen.s_Inst._ContinueExistMsg;		
	}

	private bool InitButtonSounds()
	{
		// Same scheme as the menu's sound setup. Each of the four buttons with a named clip gets
		// its path plus name stored and registered, and the first AddClip that fails returns
		// false, which Init asserts on.
		string szButtonPath = SoundManager.s_PATH_BUTTONSOUNDPATH;
		
		SoundManager SoundInst = SoundManager.s_Inst;
		if(null == SoundManager.s_Inst)
		{
			SoundManager.s_Inst = GameObject.Find("AudioManager").GetComponent<SoundManager>();
			SoundInst = SoundManager.s_Inst;
		}
		
		//url static 복제하지 않도록 string 버퍼에 복사
		string szClip;
		
		if(null != _btnNextDifficulty._ClickSound && false == cUtility.IsEmptyString(_btnNextDifficulty._ClickSound.name))
		{
			szClip = szButtonPath + _btnNextDifficulty._ClickSound.name;
			_btnNextDifficulty._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		if(null != _btnPrevDifficulty._ClickSound && false == cUtility.IsEmptyString(_btnPrevDifficulty._ClickSound.name))
		{
			szClip = szButtonPath + _btnPrevDifficulty._ClickSound.name;
			_btnPrevDifficulty._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		if(null != _btnStart._ClickSound && false == cUtility.IsEmptyString(_btnStart._ClickSound.name))
		{
			szClip = szButtonPath + _btnStart._ClickSound.name;
			_btnStart._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		if(null != _btnCancel._ClickSound && false == cUtility.IsEmptyString(_btnCancel._ClickSound.name))
		{
			szClip = szButtonPath + _btnCancel._ClickSound.name;
			_btnCancel._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		return true;
	}

	// Current Language 을 명시하여 텍스트의 폰트 설정
	public void InitializeFonts(eLanguage Lang)
	{
		// Korean and English have no case here, so those four text meshes keep their current
		// fonts.
		switch(Lang)
		{
			case eLanguage.Chana:
				Fonts.s_Inst.SetChanaFont(_txtStage);
				Fonts.s_Inst.SetChanaFont(_txtRemindLv);
				Fonts.s_Inst.SetChanaFont(_txtSysMsg);
				Fonts.s_Inst.SetChanaFont(_txtClearTime);
				break;

			case eLanguage.Japan:
				Fonts.s_Inst.SetJapanFont(_txtStage);
				Fonts.s_Inst.SetJapanFont(_txtRemindLv);
				Fonts.s_Inst.SetJapanFont(_txtSysMsg);
				Fonts.s_Inst.SetJapanFont(_txtClearTime);
				break;

			case eLanguage.Spain:
				Fonts.s_Inst.SetSpainFont(_txtStage);
				Fonts.s_Inst.SetSpainFont(_txtRemindLv);
				Fonts.s_Inst.SetSpainFont(_txtSysMsg);
				Fonts.s_Inst.SetSpainFont(_txtClearTime);
				break;
		}
	}
}
