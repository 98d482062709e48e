/*
 * Builds the stage-selection panel for one episode. The panel has up to eight stage buttons, each
 * with a label and three difficulty anchors that receive rank markers. The static InitRankPrefabs
 * loads the five rank templates that GetRankClone later copies, so it must run before any AddStage
 * call. Initialize finds the buttons and labels by child name, wires their press handlers, blanks
 * and hides them, and registers click sounds. Each AddStage call fills the next slot in order,
 * counted by _StageSetCount: it shows the button, dims it if the stage is not yet reachable and
 * attaches rank markers. A press opens the stage detail popup for that slot's episode and stage.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 스테이지 선택기의 UI.
/// </summary>
public class StageUI : Screen2D
{
    /// <summary>
    /// Episode this panel shows; it is used in the labels, in the reachability checks against the
    /// last cleared episode, and in the detail popup request.
    /// </summary>
    public int _Episode = 0;				// 에피소드 번호
    /// <summary>
    /// Number of AddStage calls that reached a slot, from 0 to 8; it picks the slot the next call
    /// fills and stays at 8 once all slots are used.
    /// </summary>
    public int _StageSetCount = 0;			// 2개 이상의 스테이지가 열려있는지 체크
    /// <summary>
    /// Stage number each slot shows and hands to the detail popup; a slot not yet filled keeps 0.
    /// </summary>
    public int _StageNum1 = 0;				// Stage 버튼 위에 셋팅됨
    public int _StageNum2 = 0;
    public int _StageNum3 = 0;
    public int _StageNum4 = 0;

    public int _StageNum5 = 0;				// Stage 버튼 위에 셋팅됨
    public int _StageNum6 = 0;
    public int _StageNum7 = 0;
    public int _StageNum8 = 0;

    public Button2D _btnStage1 = null;			// Stage 버튼 & 에피소드 텍스트를 관리함
    public Button2D _btnStage2 = null;
    public Button2D _btnStage3 = null;
    public Button2D _btnStage4 = null;

    public Button2D _btnStage5 = null;			// Stage 버튼 & 에피소드 텍스트를 관리함
    public Button2D _btnStage6 = null;
    public Button2D _btnStage7 = null;
    public Button2D _btnStage8 = null;

    public TextMesh _txtStage1 = null;			// 에피소드 텍스트
    public TextMesh _txtStage2 = null;
    public TextMesh _txtStage3 = null;
    public TextMesh _txtStage4 = null;

    public TextMesh _txtStage5 = null;			// 에피소드 텍스트
    public TextMesh _txtStage6 = null;
    public TextMesh _txtStage7 = null;
    public TextMesh _txtStage8 = null;

    /// <summary>
    /// Anchors for each slot's Normal, Hard and Hell rank markers, numbered by slot; MarkRankData
    /// parents marker clones under them.
    /// </summary>
    public Transform _Normal1 = null;
    public Transform _Hard1 = null;
    public Transform _Hell1 = null;

    public Transform _Normal2 = null;
    public Transform _Hard2 = null;
    public Transform _Hell2 = null;

    public Transform _Normal3 = null;
    public Transform _Hard3 = null;
    public Transform _Hell3 = null;

    public Transform _Normal4 = null;
    public Transform _Hard4 = null;
    public Transform _Hell4 = null;

    public Transform _Normal5 = null;
    public Transform _Hard5 = null;
    public Transform _Hell5 = null;

    public Transform _Normal6 = null;
    public Transform _Hard6 = null;
    public Transform _Hell6 = null;

    public Transform _Normal7 = null;
    public Transform _Hard7 = null;
    public Transform _Hell7 = null;

    public Transform _Normal8 = null;
    public Transform _Hard8 = null;
    public Transform _Hell8 = null;

    // Constant
    public static Color s_DISABLECOLOR = new Color(1f, 1f, 1f, 0.3f);
    /// <summary>
    /// Label format, episode then stage: episode 2, stage 5 gives "2-5".
    /// </summary>
    public static string s_STRING_STAGE_EXPRESTION = "{0}-{1}";
    /// <summary>
    /// Child object names Initialize looks up under this transform; a child renamed in the scene
    /// needs the matching string changed here.
    /// </summary>
    public static string s_BTN_NAME1 = "Butt_Stage_1";
    public static string s_BTN_NAME2 = "Butt_Stage_2";
    public static string s_BTN_NAME3 = "Butt_Stage_3";
    public static string s_BTN_NAME4 = "Butt_Stage_4";

    public static string s_BTN_NAME5 = "Butt_Stage_5";
    public static string s_BTN_NAME6 = "Butt_Stage_6";
    public static string s_BTN_NAME7 = "Butt_Stage_7";
    public static string s_BTN_NAME8 = "Butt_Stage_8";

    public static string s_TXT_NAME1 = "txtStage_1";
    public static string s_TXT_NAME2 = "txtStage_2";
    public static string s_TXT_NAME3 = "txtStage_3";
    public static string s_TXT_NAME4 = "txtStage_4";

    public static string s_TXT_NAME5 = "txtStage_5";
    public static string s_TXT_NAME6 = "txtStage_6";
    public static string s_TXT_NAME7 = "txtStage_7";
    public static string s_TXT_NAME8 = "txtStage_8";

    /// <summary>
    /// Resources paths of the five rank marker templates loaded by InitRankPrefabs.
    /// </summary>
    public static string s_PREFAB_S_RANK = "UI/Sta_SRank";
    public static string s_PREFAB_A_RANK = "UI/Sta_ARank";
    public static string s_PREFAB_B_RANK = "UI/Sta_BRank";
    public static string s_PREFAB_C_RANK = "UI/Sta_CRank";
    public static string s_PREFAB_D_RANK = "UI/Sta_DRank";

	// Static
    public static GameObject s_S_RANK_INSTANCE = null;
    /// <summary>
    /// Template instances shared by every StageUI; GetRankClone copies these for each marker rather
    /// than loading the resource again.
    /// </summary>
    public static GameObject s_A_RANK_INSTANCE = null;
    public static GameObject s_B_RANK_INSTANCE = null;
    public static GameObject s_C_RANK_INSTANCE = null;
    public static GameObject s_D_RANK_INSTANCE = null;

    /// <summary>
    /// 스테이지 진입 UI에서 각 난이도에 등장할 랭킹 마커 리소스를 초기화한다.
    /// </summary>
    public static void InitRankPrefabs()
    {
        // S 랭크 프리팹 초기화
        s_S_RANK_INSTANCE = Instantiate(Resources.Load(s_PREFAB_S_RANK)) as GameObject;
        cUtility.Assert(s_S_RANK_INSTANCE);

        // A 랭크 프리팹 초기화
        s_A_RANK_INSTANCE = Instantiate(Resources.Load(s_PREFAB_A_RANK)) as GameObject;
        cUtility.Assert(s_A_RANK_INSTANCE);

        // B 랭크 프리팹 초기화
        s_B_RANK_INSTANCE = Instantiate(Resources.Load(s_PREFAB_B_RANK)) as GameObject;
        cUtility.Assert(s_B_RANK_INSTANCE);

        // C 랭크 프리팹 초기화
        s_C_RANK_INSTANCE = Instantiate(Resources.Load(s_PREFAB_C_RANK)) as GameObject;
        cUtility.Assert(s_C_RANK_INSTANCE);

        // D 랭크 프리팹 초기화
        s_D_RANK_INSTANCE = Instantiate(Resources.Load(s_PREFAB_D_RANK)) as GameObject;
        cUtility.Assert(s_D_RANK_INSTANCE);
    }

    /// <summary>
    /// Must run before AddStage and the press handlers, since both use the button and label fields
    /// found here; InitButtonSounds at the end also reads these buttons, so the lookups have to
    /// come first.
    /// </summary>
    public void Initialize()
    {
        // Each lookup searches this transform's children for the fixed name and takes its Button2D
        // or TextMesh component.
        _btnStage1 = cUtility.FindObjectByName(transform, s_BTN_NAME1).GetComponent<Button2D>();
        _btnStage2 = cUtility.FindObjectByName(transform, s_BTN_NAME2).GetComponent<Button2D>();
        _btnStage3 = cUtility.FindObjectByName(transform, s_BTN_NAME3).GetComponent<Button2D>();
        _btnStage4 = cUtility.FindObjectByName(transform, s_BTN_NAME4).GetComponent<Button2D>();

        _btnStage5 = cUtility.FindObjectByName(transform, s_BTN_NAME5).GetComponent<Button2D>();
        _btnStage6 = cUtility.FindObjectByName(transform, s_BTN_NAME6).GetComponent<Button2D>();
        _btnStage7 = cUtility.FindObjectByName(transform, s_BTN_NAME7).GetComponent<Button2D>();
        _btnStage8 = cUtility.FindObjectByName(transform, s_BTN_NAME8).GetComponent<Button2D>();

        _txtStage1 = cUtility.FindObjectByName(transform, s_TXT_NAME1).GetComponent<TextMesh>();
        _txtStage2 = cUtility.FindObjectByName(transform, s_TXT_NAME2).GetComponent<TextMesh>();
        _txtStage3 = cUtility.FindObjectByName(transform, s_TXT_NAME3).GetComponent<TextMesh>();
        _txtStage4 = cUtility.FindObjectByName(transform, s_TXT_NAME4).GetComponent<TextMesh>();

        _txtStage5 = cUtility.FindObjectByName(transform, s_TXT_NAME5).GetComponent<TextMesh>();
        _txtStage6 = cUtility.FindObjectByName(transform, s_TXT_NAME6).GetComponent<TextMesh>();
        _txtStage7 = cUtility.FindObjectByName(transform, s_TXT_NAME7).GetComponent<TextMesh>();
        _txtStage8 = cUtility.FindObjectByName(transform, s_TXT_NAME8).GetComponent<TextMesh>();

        _btnStage1.AddEventListener("press", OnStage1);
        _btnStage2.AddEventListener("press", OnStage2);
        _btnStage3.AddEventListener("press", OnStage3);
        _btnStage4.AddEventListener("press", OnStage4);

        _btnStage5.AddEventListener("press", OnStage5);
        _btnStage6.AddEventListener("press", OnStage6);
        _btnStage7.AddEventListener("press", OnStage7);
        _btnStage8.AddEventListener("press", OnStage8);

        // StageUI 에 초기 문구 지우기
        _txtStage1.text = string.Empty;
        _txtStage2.text = string.Empty;
        _txtStage3.text = string.Empty;
        _txtStage4.text = string.Empty;

        _txtStage5.text = string.Empty;
        _txtStage6.text = string.Empty;
        _txtStage7.text = string.Empty;
        _txtStage8.text = string.Empty;

        // Buttons stay hidden until AddStage fills their slot, and GetLastStageNum relies on this
        // visibility to find the last filled slot.
        _btnStage1.Visible = false;			// 처음에는 숨겨놓기
        _btnStage2.Visible = false;			// 처음에는 숨겨놓기
        _btnStage3.Visible = false;			// 처음에는 숨겨놓기
        _btnStage4.Visible = false;			// 처음에는 숨겨놓기

        _btnStage5.Visible = false; 		// 처음에는 숨겨놓기
        _btnStage6.Visible = false; 		// 처음에는 숨겨놓기
        _btnStage7.Visible = false; 		// 처음에는 숨겨놓기
        _btnStage8.Visible = false; 		// 처음에는 숨겨놓기

        // Initialize sounds
        if( false == InitButtonSounds() )	cUtility.Assert(false);
    }

    /// <summary>
    /// True when any of the eight slots holds Stage; unfilled slots hold 0, so asking for 0 matches
    /// them even before any AddStage call.
    /// </summary>
    public bool IsExistStageSet(int Stage)
    {
        if(	_StageNum1 == Stage || _StageNum2 == Stage || _StageNum3 == Stage || _StageNum4 == Stage ||
            _StageNum5 == Stage || _StageNum6 == Stage || _StageNum7 == Stage || _StageNum8 == Stage )
            return true;

        return false;
    }

    /// <summary>
    /// Returns the stage number of the highest visible slot, scanning down from slot 8; because
    /// slots are filled in order, that is the last stage added. With no slot visible it asserts and
    /// returns 0.
    /// </summary>
    public int GetLastStageNum()
    {
        if( _btnStage8.Visible )	return _StageNum8;
        if( _btnStage7.Visible )	return _StageNum7;
        if( _btnStage6.Visible )	return _StageNum6;
        if( _btnStage5.Visible )	return _StageNum5;
        if( _btnStage4.Visible )	return _StageNum4;
        if( _btnStage3.Visible )	return _StageNum3;
        if( _btnStage2.Visible )	return _StageNum2;
        if( _btnStage1.Visible )	return _StageNum1;

        cUtility.Assert(false);
        return 0;
    }

    /// <summary>
    /// Fills the slot chosen by _StageSetCount with Stage and its three ranks, then advances the
    /// count. Calls must come in display order, after Initialize and InitRankPrefabs. A ninth call
    /// hits the default branch, asserts and leaves the count at 8.
    /// </summary>
    public void AddStage(int Stage, eRANK NormalRank, eRANK HardRank, eRANK HellRank)
    {
        switch(_StageSetCount)
        {
            // For slot 1, LastClearEpisodeCheck may already show stage 1 of an episode that comes
            // right after a fully cleared one. In that case the enable check is skipped so the
            // button stays active, and rank markers are attached only when this is episode 1.
            // Either way the count still advances after the switch.
            case 0:	// Upper Case
                if( true == LastClearEpisodeCheck(Stage) )
                {
                    if( 1 == _Episode )
                        MarkRankData( _Normal1, _Hard1, _Hell1, NormalRank, HardRank, HellRank );
                    break;
                }

                // Normal path: show and label the button, dim and disable it if its stage is not
                // yet reachable, then attach the markers.
                ShowButton( _btnStage1, _txtStage1, out _StageNum1, Stage );	// 비주얼 제어 처리
                CheckButtonEnable(_btnStage1, _txtStage1, Stage );				// 버튼 enable 체크 처리
                MarkRankData( _Normal1, _Hard1, _Hell1, NormalRank, HardRank, HellRank );
                break;

            case 1:
                ShowButton( _btnStage2, _txtStage2, out _StageNum2, Stage );
                CheckButtonEnable( _btnStage2, _txtStage2, Stage );
                MarkRankData( _Normal2, _Hard2, _Hell2, NormalRank, HardRank, HellRank );
                break;

            case 2:
                ShowButton( _btnStage3, _txtStage3, out _StageNum3, Stage );
                CheckButtonEnable( _btnStage3, _txtStage3, Stage );
                MarkRankData( _Normal3, _Hard3, _Hell3, NormalRank, HardRank, HellRank );
                break;

            case 3:
                ShowButton( _btnStage4, _txtStage4, out _StageNum4, Stage );
                CheckButtonEnable( _btnStage4, _txtStage4, Stage );
                MarkRankData( _Normal4, _Hard4, _Hell4, NormalRank, HardRank, HellRank );
                break;

            case 4:
                ShowButton( _btnStage5, _txtStage5, out _StageNum5, Stage );
                CheckButtonEnable( _btnStage5, _txtStage5, Stage );
                MarkRankData( _Normal5, _Hard5, _Hell5, NormalRank, HardRank, HellRank );
                break;

            case 5:
                ShowButton( _btnStage6, _txtStage6, out _StageNum6, Stage );
                CheckButtonEnable( _btnStage6, _txtStage6, Stage );
                MarkRankData( _Normal6, _Hard6, _Hell6, NormalRank, HardRank, HellRank );
                break;

            case 6:
                ShowButton( _btnStage7, _txtStage7, out _StageNum7, Stage );
                CheckButtonEnable( _btnStage7, _txtStage7, Stage );
                MarkRankData( _Normal7, _Hard7, _Hell7, NormalRank, HardRank, HellRank );
                break;

            case 7:
                ShowButton( _btnStage8, _txtStage8, out _StageNum8, Stage );
                CheckButtonEnable( _btnStage8, _txtStage8, Stage );
                MarkRankData( _Normal8, _Hard8, _Hell8, NormalRank, HardRank, HellRank );
                break;

            default:
                cUtility.Assert(false);
                return;
        }

        _StageSetCount ++ ;
    }

    /// <summary>
    /// Press handlers for the eight slots follow one pattern. Each ignores the press while the
    /// stage detail or the yes/no popup is showing, plays the click sound only if the button is
    /// enabled, and then asks the detail popup to open for this episode and the slot's stage,
    /// whether or not the button is enabled.
    /// </summary>
    public void OnStage1(Event2D e)
    {
        if( StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow )		return;

        // The sound path was set by InitButtonSounds; the effect plays at the first camera's
        // position.
        if( _btnStage1.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage1._ClickSoundStr);

        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum1);
    }

    public void OnStage2(Event2D e)
    {
        if( StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow )		return;

        if( _btnStage2.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage2._ClickSoundStr);

        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum2);
    }

    public void OnStage3(Event2D e)
    {
        if( StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow )		return;

        if( _btnStage3.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage3._ClickSoundStr);

        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum3);
    }

    public void OnStage4(Event2D e)
    {
        if( StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow )		return;

        if( _btnStage4.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage4._ClickSoundStr);

        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum4);
    }

    public void OnStage5(Event2D e)
    {
        if( StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow )		return;

        if( _btnStage5.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage5._ClickSoundStr);
        
        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum5);
    }

    public void OnStage6(Event2D e)
    {
        if (StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow) return;
        
        if( _btnStage6.isEnabled )
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage6._ClickSoundStr);

        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum6);
    }

    public void OnStage7(Event2D e)
    {
        if (StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow) return;
        
        if (_btnStage7.isEnabled)
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage7._ClickSoundStr);
        
        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum7);
    }

    public void OnStage8(Event2D e)
    {
        if (StageSelecUIManager.s_Inst._IsStageDetail || StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow) return;
        
        if (_btnStage8.isEnabled)
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnStage8._ClickSoundStr);
        
        StageSelecUIManager.s_Inst._StageDetailUI.SetPopup(_Episode, _StageNum8);
    }

    /// <summary>
    /// Applies only to stage 1. If the last cleared episode is the one just before this panel's and
    /// that clear finished its episode, it shows stage 1 and returns true. Example: _Episode 3 with
    /// a last clear at the end of episode 2 gives true, and the caller then skips
    /// CheckButtonEnable. Any other stage number returns false without touching the slot.
    /// </summary>
    private bool LastClearEpisodeCheck(int StageNum)
    {
        if( 1 != StageNum )	return false;

        if(
            true == (StageSelecUIManager.s_Inst._LastClearEpisode == _Episode - 1) &&
            true == StageSelecUIManager.s_Inst.IsLastClearWasEndOfEpisode() )
        {
            ShowButton( _btnStage1, _txtStage1, out _StageNum1, StageNum );
            return true;
        }
        return false;
    }

    /// <summary>
    /// Dims and disables a button whose stage is out of reach: either the last cleared episode is
    /// earlier than this one, or it is this episode and the last cleared stage is below StageNum -
    /// 1. Example in episode 2 with a last clear of 2-3: stage 4 checks 3 &lt; 3 and stays enabled,
    /// while stage 5 checks 3 &lt; 4 and is disabled. When the last cleared episode is later than
    /// this one, every stage stays enabled.
    /// </summary>
    private void CheckButtonEnable(Button2D btnTarget, TextMesh txtTarget, int StageNum)
    {
        if( StageSelecUIManager.s_Inst._LastClearEpisode < _Episode
            ||  (
                    StageSelecUIManager.s_Inst._LastClearEpisode <= _Episode &&
                    StageSelecUIManager.s_Inst._LastClearStage < StageNum - 1
                )
        )
        {
            btnTarget.renderer.material.color = s_DISABLECOLOR;	// 버튼을 마지막 클리어 스테이지 전 전까지만 강화시킴
            btnTarget.Disable();								// 기능상의 버튼 off

            txtTarget.renderer.material.color = s_DISABLECOLOR;	// 스테이지 번호도 흐려주기
        }
    }

    /// <summary>
    /// Writes the stage number into the slot's field through the out parameter, sets the
    /// "episode-stage" label and makes the button visible; it leaves the enabled state alone.
    /// </summary>
    private void ShowButton(Button2D btnTarget, TextMesh txtTarget, out int TargetNum, int StageNum)
    {
        TargetNum = StageNum;
        txtTarget.text = string.Format(s_STRING_STAGE_EXPRESTION, _Episode, StageNum);

        btnTarget.Visible = true;							// 버튼 보이기
    }

    /// <summary>
    /// Clones a marker for each difficulty's rank and places it on that difficulty's anchor; a rank
    /// for which GetRankClone returns null leaves its anchor empty.
    /// </summary>
    private void MarkRankData(Transform Normal, Transform Hard, Transform Hell, eRANK NormalRank, eRANK HardRank, eRANK HellRank)
    {
        GameObject normalMarker = GetRankClone(NormalRank);
        GameObject hardMarker = GetRankClone(HardRank);
        GameObject hellMarker = GetRankClone(HellRank);

        if( null != normalMarker )
        {
            // Parenting first and then zeroing localPosition puts the marker exactly on the
            // anchor, whatever the clone's world position was.
            normalMarker.transform.parent = Normal;
            normalMarker.transform.localPosition = Vector3.zero;
        }

        if( null != hardMarker )
        {
            hardMarker.transform.parent = Hard;
            hardMarker.transform.localPosition = Vector3.zero;
        }

        if( null != hellMarker )
        {
            hellMarker.transform.parent = Hell;
            hellMarker.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Copies the matching template at the origin; any eRANK value other than S, A, B, C or D
    /// returns null, so that difficulty gets no marker.
    /// </summary>
    private GameObject GetRankClone(eRANK Rank)
    {
        switch( Rank )
        {
            case eRANK.S:
                return Instantiate(s_S_RANK_INSTANCE, Vector3.zero, Quaternion.identity) as GameObject;

            case eRANK.A:
                return Instantiate(s_A_RANK_INSTANCE, Vector3.zero, Quaternion.identity) as GameObject;

            case eRANK.B:
                return Instantiate(s_B_RANK_INSTANCE, Vector3.zero, Quaternion.identity) as GameObject;

            case eRANK.C:
                return Instantiate(s_C_RANK_INSTANCE, Vector3.zero, Quaternion.identity) as GameObject;

            case eRANK.D:
                return Instantiate(s_D_RANK_INSTANCE, Vector3.zero, Quaternion.identity) as GameObject;
        }
        
        return null;
    }

    /// <summary>
    /// Builds each button's sound path as the shared button-sound root plus the clip's name, stores
    /// it in _ClickSoundStr for the press handlers and registers it with SoundManager. Buttons
    /// without a clip or with an empty clip name are skipped. Returns false when SoundManager has
    /// no instance or when an AddClip call fails; buttons after the failing one are then not set
    /// up.
    /// </summary>
    private bool InitButtonSounds()
    {
        // If SoundManager.s_Inst is not valid, return false
        string RootPath = SoundManager.s_PATH_BUTTONSOUNDPATH;
        SoundManager Inst = SoundManager.s_Inst;
        if( null == Inst )	return false;

        string ClipPath;
        if(null != _btnStage1._ClickSound && false == cUtility.IsEmptyString(_btnStage1._ClickSound.name))
        {
            ClipPath = RootPath + _btnStage1._ClickSound.name;
            _btnStage1._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnStage2._ClickSound && false == cUtility.IsEmptyString(_btnStage2._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage2._ClickSound.name;
            _btnStage2._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnStage3._ClickSound && false == cUtility.IsEmptyString(_btnStage3._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage3._ClickSound.name;
            _btnStage3._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnStage4._ClickSound && false == cUtility.IsEmptyString(_btnStage4._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage4._ClickSound.name;
            _btnStage4._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnStage5._ClickSound && false == cUtility.IsEmptyString(_btnStage5._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage5._ClickSound.name;
            _btnStage5._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnStage6._ClickSound && false == cUtility.IsEmptyString(_btnStage6._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage6._ClickSound.name;
            _btnStage6._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if (null != _btnStage7._ClickSound && false == cUtility.IsEmptyString(_btnStage7._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage7._ClickSound.name;
            _btnStage7._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if (null != _btnStage8._ClickSound && false == cUtility.IsEmptyString(_btnStage8._ClickSound.name) )
        {
            ClipPath = RootPath + _btnStage8._ClickSound.name;
            _btnStage8._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        return true;
    }

}
