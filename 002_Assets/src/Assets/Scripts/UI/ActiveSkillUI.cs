/*
 * Drives the in-game active skill panel: a gauge bar, a marker for each unlocked skill's gauge
 * requirement, Meteor and IceStone buttons, and a cancel button. Init caches the full bar scale
 * and the markers' starting positions, then hides and disables everything. While the panel is
 * open, Update resizes the bar from the player's gauge. Outside the ActiveSkill state, it also
 * moves the markers and shows a skill button once the gauge meets that skill's requirement.
 * Cancelling, or ActiveSkillCompleteNotify, hides the texts and, half a second later, the cancel
 * button.
 */
using UnityEngine;

/// 화면 UI ////////////////////////////////////////////////////////////////////
/// 게임중 액티브 스킬 사용에 대한 UI 화면
/// 
/// 1. 스킬게이지 진행바 표현
/// 2. 스킬 사용에 대한 UI
///
public class ActiveSkillUI : Screen2D
{
    /// <summary>
    /// Full bar width used for marker offsets; the bar itself scales from _MaxSGScale instead.
    /// </summary>
    public static float s_SKILLGAGE_PROGRESSBAR_PIXELSIZE   = 508.0f;
    public static float s_ACTIVESKILLUI_UPDATE_INTERVAL     = 0.2f;
    public static float s_CANCELBUTTON_HIDE_INTERVAL        = 0.5f;


    /// 검은색 Progress-Bar ( 스킬게이지의 전체 프로그래스 바 )
    public Element2D _staSGBar                  = null;
    /// 스킬게이지 UI 의 메테오 적정사용시기를 알리는 마커
    public Element2D _staMeteorMarker           = null;
    public Transform _TransMeteorMarker         = null;
    public Element2D _staIceStoneMarker         = null;
    public Transform _TransIceStoneMarker       = null;
    /// 스킬 이름과 설명 ( - > strtable 연동 )
    public TextMesh _txtSkillName               = null;
    public TextMesh _txtSkillExplane            = null;
    /// 스킬 사용 버튼들
    public Button2D _btnMeteor = null;
    public Button2D _btnIceStone = null;
    public Button2D _btnCancel = null;
    /// 액티브 스킬 정보를 갖고 있는 플레이어 스탯 객체
    public cPlayerStat _PlayerStat      = null;
    /// 프로그래스 바 꽉찼을 때의 설정된 스케일값( update 에서 참조 스케일도 계속 변할 수 있으므로 )
    public Vector3 _MaxSGScale          = Vector3.zero;
    /// 최초 마커 로컬 좌표 보관하고 있다가 프로그래스 바의 스케일 변환 참조하여 마커 좌표 재설정할 때 사용.
    public Vector3 _MeteorMarkerZeroPos = Vector3.zero;
    public Vector3 _IceStoneMarkerZeroPos = Vector3.zero;
    public Vector3 _ShuffleMarkerZeroPos = Vector3.zero;

    public float _NextUpdateTime = 0.0f;
    /// <summary>
    /// 0 means no hide is pending; otherwise it holds the realtimeSinceStartup value after which
    /// Update hides the cancel button.
    /// </summary>
    public float _HideCancelbtnTime = 0.0f;

    protected override void Init()
    {
        _TransMeteorMarker      = _staMeteorMarker.transform;
        _TransIceStoneMarker    = _staIceStoneMarker.transform;

        // The bar's scale at Init is taken as the full-gauge scale. It must be read before any
        // update, because UpdateSkillGageProgressBar overwrites localScale.
        _MaxSGScale             = _staSGBar.transform.localScale;
        _MeteorMarkerZeroPos    = _TransMeteorMarker.localPosition;
        _IceStoneMarkerZeroPos  = _TransIceStoneMarker.localPosition;

        _btnMeteor.Disable();
        _btnIceStone.Disable();
        _btnCancel.Disable();

        // Each control's renderer.enabled doubles as its shown state, and SetMeteorEnable and
        // SetIceStoneEnable read it to skip repeated Enable or Disable calls.
        _btnMeteor.renderer.enabled         = false;
        _btnIceStone.renderer.enabled       = false;
        _btnCancel.renderer.enabled         = false;

        _staMeteorMarker.renderer.enabled   = false;
        _staIceStoneMarker.renderer.enabled = false;

        _txtSkillName.renderer.enabled      = false;
        _txtSkillExplane.renderer.enabled   = false;

        if ( false == InitButtonSounds () )
        {
            cUtility.Assert ( false );
        }

        _btnMeteor.AddEventListener("press", OnMeteor);
        _btnIceStone.AddEventListener("press", OnIceStone);
        _btnCancel.AddEventListener("press", OnCancel);
    }

    public void ActiveSkillCompleteNotify()
    {
        _txtSkillName.renderer.enabled      = false;
        _txtSkillExplane.renderer.enabled   = false;
        // Real time is used so the delay is unaffected by Time.timeScale.
        _HideCancelbtnTime = Time.realtimeSinceStartup + s_CANCELBUTTON_HIDE_INTERVAL;
    }

    protected void Update()
    {
        if ( false == IsOpen )
            return;

        if ( _NextUpdateTime > Time.realtimeSinceStartup )
            return;

        _NextUpdateTime = Time.realtimeSinceStartup;

        // _PlayerStat is fetched on the first pass. The skill buttons start disabled and only this
        // Update enables them, so OnMeteor and OnIceStone can rely on it being set.
        if ( null == _PlayerStat )
        {
            _PlayerStat = GameManager.s_Inst._PlayerScript._Stat;
        }

        UpdateSkillGageProgressBar( );

        // While a skill is in use, markers and buttons keep their last state.
        if ( _PlayerStat._eState != ePlayerState.ActiveSkill )
        {
            UpdateActiveSkillMarker ( );
        }

        // Hides the cancel button once the time scheduled by ActiveSkillCompleteNotify has passed,
        // then clears the schedule.
        if ( 0.0f < _HideCancelbtnTime && _HideCancelbtnTime < Time.realtimeSinceStartup )
        {
            _btnCancel.Disable();
            _btnCancel.renderer.enabled      = false;
            _HideCancelbtnTime  = 0.0f;
        }

    }

    private void UpdateSkillGageProgressBar()
    {
        // A zero maximum would divide by zero below.
        cUtility.Assert ( 0 < _PlayerStat._CurrMaxSG );
        // Bar width follows the gauge ratio: 30 of 120 gauge with a full scale x of 4 gives a
        // scale x of 1.
        float fPixelWidth = (float)_PlayerStat._CurrSG / (float)_PlayerStat._CurrMaxSG * _MaxSGScale.x;

        Vector3 vSGScale    = _MaxSGScale;
        vSGScale.x          = fPixelWidth;
        _staSGBar.transform.localScale = vSGScale;
    }

    private void UpdateActiveSkillMarker()
    {
        float fPixelWidth = 0.0f;
        Vector3 vPos = Vector3.zero;

        // meteor
        if ( 0 < _PlayerStat._MeteorLv )
        {
            if ( false == _staMeteorMarker.renderer.enabled )
                _staMeteorMarker.renderer.enabled = true;

            // Levels start at 1, so level 1 reads element 0, and the list must hold at least
            // _MeteorLv entries.
            SkillMeteorData pSkillMeteorData = _PlayerStat._SkillMeteorList[ _PlayerStat._MeteorLv - 1];
            // sg req / sg max * 508
            fPixelWidth = (float)pSkillMeteorData.SkillGageReq / (float)_PlayerStat._CurrMaxSG * s_SKILLGAGE_PROGRESSBAR_PIXELSIZE;
            // 기본 마커로컬 x 좌표 + fPixelWidth
            vPos		= _MeteorMarkerZeroPos;
            // The marker sits at its starting x plus the requirement's share of the bar: a
            // requirement of 60 against a maximum of 120 puts it 254 units along.
            vPos.x		+= fPixelWidth;
            // After placing the marker, the button is shown once the current gauge reaches the
            // requirement.
            _TransMeteorMarker.localPosition = vPos;
            // 현재 sg 가 스킬 시전시간에 도달했는지
            SetMeteorEnable ( _PlayerStat._CurrSG >= pSkillMeteorData.SkillGageReq );
        }
        else
        {
            if ( _staMeteorMarker.renderer.enabled )
                _staMeteorMarker.renderer.enabled = false;
        }

        // ice stone
        if ( 0 < _PlayerStat._IceStoneLv )
        {
            if ( false == _staIceStoneMarker.renderer.enabled )
                _staIceStoneMarker.renderer.enabled = true;

            // Same indexing and placement as the meteor marker, using the IceStone level and list.
            SkillIceStoneData pSkillIceStoneData = _PlayerStat._SkillIceStoneList[ _PlayerStat._IceStoneLv - 1];
            // sg req / sg max * 508
            fPixelWidth = (float)pSkillIceStoneData.SkillGageReq / (float)_PlayerStat._CurrMaxSG * s_SKILLGAGE_PROGRESSBAR_PIXELSIZE;
            // 기본 마커로컬 x 좌표 + fPixelWidth
            vPos		= _IceStoneMarkerZeroPos;
            vPos.x		+= fPixelWidth;
            _TransIceStoneMarker.localPosition = vPos;
            // 현재 sg 가 스킬 시전시간에 도달했는지
            SetIceStoneEnable ( _PlayerStat._CurrSG >= pSkillIceStoneData.SkillGageReq );
        }
        else
        {
            if ( _staIceStoneMarker.renderer.enabled )
                _staIceStoneMarker.renderer.enabled = false;
        }

    }

    /// <summary>
    /// Enables and shows the button, or disables and hides it, only when its state changes, keyed
    /// on renderer.enabled.
    /// </summary>
    private void SetMeteorEnable( bool bEnable )
    {
        if ( bEnable )
        {
            if ( false == _btnMeteor.renderer.enabled )
            {
                _btnMeteor.Enable();
                _btnMeteor.renderer.enabled = true;
            }
        }
        else
        {
            if ( _btnMeteor.renderer.enabled )
            {
                _btnMeteor.Disable();
                _btnMeteor.renderer.enabled = false;
            }
        }

    }

    private void SetIceStoneEnable( bool bEnable )
    {
        if ( bEnable )
        {
            if ( false == _btnIceStone.renderer.enabled )
            {
                _btnIceStone.Enable();
                _btnIceStone.renderer.enabled = true;
            }
        }
        else
        {
            if ( _btnIceStone.renderer.enabled )
            {
                _btnIceStone.Disable();
                _btnIceStone.renderer.enabled = false;
            }
        }

    }


    private void OnMeteor( Event2D e )
    {
        // sound
        SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnMeteor._ClickSoundStr );

        // SetActiveSkillUse decides whether the skill may start. Only when it returns true are the
        // skill name and explanation shown and the cancel button offered.
        if ( GameManager.s_Inst._PlayerScript.SetActiveSkillUse( eSkillType.Meteor ) )
        {
            SkillMeteorData pSkillMeteorData = _PlayerStat._SkillMeteorList[ _PlayerStat._MeteorLv - 1];
            _txtSkillName.text = pSkillMeteorData.Name;
            _txtSkillExplane.renderer.enabled   = true;
            _txtSkillName.renderer.enabled      = true;
            _btnCancel.Enable();
            _btnCancel.renderer.enabled         = true;
        }
    }

    private void OnIceStone( Event2D e )
    {
        // sound
        SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnIceStone._ClickSoundStr );

        if ( GameManager.s_Inst._PlayerScript.SetActiveSkillUse( eSkillType.IceStone ) )
        {
            SkillIceStoneData pSkillIceStoneData = _PlayerStat._SkillIceStoneList[ _PlayerStat._IceStoneLv - 1];
            _txtSkillName.text = pSkillIceStoneData.Name;
            _txtSkillExplane.renderer.enabled   = true;
            _txtSkillName.renderer.enabled      = true;
            _btnCancel.Enable();
            _btnCancel.renderer.enabled         = true;
        }
    }

    private void OnCancel( Event2D e )
    {
        // sound
        SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnCancel._ClickSoundStr );

        // The player script drops the pending skill first; then the panel hides its texts and
        // schedules the cancel button to hide.
        GameManager.s_Inst._PlayerScript.SetDisableActiveSkillUse( );

        ActiveSkillCompleteNotify();
    }

    /// <summary>
    /// Builds each button's click-sound path from the shared prefix and the clip name, stores it
    /// for PlayEffect and registers it with AddClip. It returns false if there is no SoundManager
    /// or at the first failed AddClip, leaving later buttons unregistered. A button with no clip
    /// keeps its current _ClickSoundStr.
    /// </summary>
    private bool InitButtonSounds()
    {
        string Path = SoundManager.s_PATH_BUTTONSOUNDPATH;
        SoundManager Sound = SoundManager.s_Inst;
        if ( null == Sound )
            return false;

        string Temp = null;

        if ( null != _btnMeteor._ClickSound && false == cUtility.IsEmptyString( _btnMeteor._ClickSound.name ) )
        {
            Temp = Path + _btnMeteor._ClickSound.name;
            _btnMeteor._ClickSoundStr = Temp;
            if ( false == Sound.AddClip ( Temp ) )
                return false;
        }

        if ( null != _btnIceStone._ClickSound && false == cUtility.IsEmptyString( _btnIceStone._ClickSound.name ) )
        {
            Temp = Path + _btnIceStone._ClickSound.name;
            _btnIceStone._ClickSoundStr = Temp;
            if ( false == Sound.AddClip ( Temp ) )
                return false;
        }

        if ( null != _btnCancel._ClickSound && false == cUtility.IsEmptyString( _btnCancel._ClickSound.name ) )
        {
            Temp = Path + _btnCancel._ClickSound.name;
            _btnCancel._ClickSoundStr = Temp;
            if ( false == Sound.AddClip ( Temp ) )
                return false;
        }

        return true;
    }

    public void InitializeFonts( eLanguage Lang )
    {
        // Only three languages have a case; any other leaves both texts on their current font.
        switch ( Lang )
        {
            case eLanguage.Chana    : 
                Fonts.s_Inst.SetChanaFont( _txtSkillName );
                Fonts.s_Inst.SetChanaFont( _txtSkillExplane );
                break;
            case eLanguage.Japan    : 
                Fonts.s_Inst.SetJapanFont( _txtSkillName );
                Fonts.s_Inst.SetJapanFont( _txtSkillExplane );
                break;
            case eLanguage.Spain    : 
                Fonts.s_Inst.SetSpainFont( _txtSkillName );
                Fonts.s_Inst.SetSpainFont( _txtSkillExplane );
                break;
        }
    }
}
