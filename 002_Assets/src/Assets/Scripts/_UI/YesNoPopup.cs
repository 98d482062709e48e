/*
 * Shows a yes/no confirmation panel by moving it between a hidden and a shown local position and
 * switching its rendering on or off. A caller hands in the two reply handlers with SetPopup;
 * Update sees a handler set, shows the panel and picks the message by popup type. Pressing YES or
 * NO plays the button's sound, runs that handler, clears both handlers and schedules a close half
 * a second later, which Update carries out. _IsPopupShow is read by StageUI to ignore stage
 * presses while the panel is up.
 */
using UnityEngine;

public class YesNoPopup : Screen2D 
{
    /// <summary>
    /// Delay in seconds between a button press and the panel hiding, measured in real time.
    /// </summary>
    public static float s_CLOSEPOPUP_INTERVAL = 0.5f;
    public static Vector3 s_UI_HIDEPOS = new Vector3(-2512, 384, -30);
    /// <summary>
    /// Default show position; Init replaces it with the panel's own local position in the scene,
    /// and because it is static every popup shares that value.
    /// </summary>
    public static Vector3 s_UI_SHOWPOS = new Vector3(-512, 384, -30);

    public Transform _Trans;
    public Button2D _btnYES;
    public Button2D _btnNO;
    public TextMesh _txtDummy1;
    /// <summary>
    /// Messages copied from the dummy text objects by InitStrings; Update writes a message only
    /// when both are non-empty.
    /// </summary>
    public string _strMsg1;
    public TextMesh _txtDummy2;
    public string _strMsg2;
    public TextMesh _txtMsg;
    public Event2D.EventHandler _YESHandle;
    public Event2D.EventHandler _NOHandle;
    /// <summary>
    /// Real time at which Update hides the panel; 0 means no close is pending.
    /// </summary>
    public float _CloseTime;
    public ePOPUP_TYPE _ePopupType;
    public bool _IsPopupShow;

    /// <summary>
    /// Records where the panel was placed as the show position before moving it to the hide
    /// position, so these two steps must stay in this order.
    /// </summary>
    protected override void Init()
    {
        _btnYES.AddEventListener("press", OnYES );
        _btnNO.AddEventListener("press", OnNO );

        _Trans = transform;

        s_UI_SHOWPOS = _Trans.localPosition;

        _Trans.localPosition = s_UI_HIDEPOS;

        cUtility.EnableRender(_Trans, false);

        // Initialize sounds
        if( false == InitButtonSounds() )	cUtility.Assert(false);
    }

    /// <summary>
    /// Copies the two messages out of the dummy text objects and moves those objects to the hide
    /// position; a missing dummy leaves its message unchanged.
    /// </summary>
    public void InitStrings()
    {
        if( null != _txtDummy1 )
        {
            _strMsg1 = _txtDummy1.text;
            _txtDummy1.transform.localPosition = s_UI_HIDEPOS;
        }

        if( null != _txtDummy2 )
        {
            _strMsg2 = _txtDummy2.text;
            _txtDummy2.transform.localPosition = s_UI_HIDEPOS;
        }
    }

    /// <summary>
    /// Both handlers are cleared even when none was set, which stops Update from showing the panel
    /// again. The close is scheduled only if none is pending: a press at real time 10.0 hides the
    /// panel on the first Update after 10.5.
    /// </summary>
    public void OnYES(Event2D e)
    {
        if( null != _YESHandle )
        {
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnYES._ClickSoundStr);
            // 잘 못 된 참조 방지
            _YESHandle(e); 
        }
        _YESHandle = null;
        _NOHandle = null;

        if( _CloseTime == 0f )		_CloseTime = s_CLOSEPOPUP_INTERVAL + Time.realtimeSinceStartup;		// 팝업 숨김
    }

    /// <summary>
    /// Mirrors OnYES for the NO button.
    /// </summary>
    public void OnNO(Event2D e)
    {
        if( null != _NOHandle )
        {
            SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnNO._ClickSoundStr);
            // 잘 못 된 참조 방지
            _NOHandle(e);
        }
        _YESHandle = null;
        _NOHandle = null;

        if( _CloseTime == 0f )		_CloseTime = s_CLOSEPOPUP_INTERVAL + Time.realtimeSinceStartup;		// 팝업 숨김
    }

    public void SetPopup(Event2D.EventHandler Yes, Event2D.EventHandler No, ePOPUP_TYPE Ty)
    {
        _YESHandle = Yes;
        _NOHandle = No;
        _ePopupType = Ty;
    }

    /// <summary>
    /// Closing is checked before showing, so handlers set by SetPopup while a close is pending make
    /// the panel reappear in the same frame it hides.
    /// </summary>
    public void Update()
    {
        if( _CloseTime != 0f && _CloseTime < Time.realtimeSinceStartup )
        {
            _CloseTime = 0f;
            _Trans.localPosition = s_UI_HIDEPOS;
            cUtility.EnableRender(_Trans, false);
            _IsPopupShow = false;
        }

        if( null != _YESHandle || null != _NOHandle )
        {
            if( false == _IsPopupShow )
            {
                _IsPopupShow = true;
                _Trans.localPosition = s_UI_SHOWPOS;
                cUtility.EnableRender(_Trans, true);
            }
        }

        // Pop-up Message 셋팅 처리
        if( true == _IsPopupShow && null != _txtMsg )
        {
            // SaveAndQuitRemind and MakeBackup use the first message, WarpRemind and RestoreBackup
            // the second; other types leave the text as it is.
            if( string.Empty != _strMsg1 && string.Empty != _strMsg2 )
            {
                switch( _ePopupType )
                {
                case ePOPUP_TYPE.SaveAndQuitRemind :
                    _txtMsg.text = _strMsg1;
                    break;

                case ePOPUP_TYPE.WarpRemind :
                    _txtMsg.text = _strMsg2;
                    break;

                case ePOPUP_TYPE.MakeBackup :
                    _txtMsg.text = _strMsg1;
                    break;

                case ePOPUP_TYPE.RestoreBackup :
                    _txtMsg.text = _strMsg2;
                    break;
                }
            }
        }
        // 팝업이 꺼지면 팝업 메세지를 비워주도록 하자
        else if( null != _txtMsg && 
            string.Empty != _strMsg1 && string.Empty != _strMsg2 &&
            string.Empty != _txtMsg.text )
        {
            // Once the panel is hidden the text is blanked; the check on its current value keeps
            // this from writing it every frame.
            _txtMsg.text = string.Empty;
        }
    }

    /// <summary>
    /// Same pattern as the stage buttons: the path is the root plus the clip name, stored for OnYES
    /// and OnNO and registered; returns false if SoundManager is missing or a clip fails to
    /// register.
    /// </summary>
    private bool InitButtonSounds()
    {
        // If SoundManager.s_Inst is not valid, return false
        string RootPath = SoundManager.s_PATH_BUTTONSOUNDPATH;
        SoundManager Inst = SoundManager.s_Inst;
        if( null == Inst )	return false;

        string ClipPath;
        if(null != _btnYES._ClickSound && false == cUtility.IsEmptyString(_btnYES._ClickSound.name))
        {
            ClipPath = RootPath + _btnYES._ClickSound.name;
            _btnYES._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        if( null != _btnNO._ClickSound && false == cUtility.IsEmptyString(_btnNO._ClickSound.name) )
        {
            ClipPath = RootPath + _btnNO._ClickSound.name;
            _btnNO._ClickSoundStr = ClipPath;
            if( false == Inst.AddClip(ClipPath) )	return false;
        }

        return true;
    }

    // 폰트 초기화
    public void InitializeFonts(eLanguage Lang)
    {
        // English and Korean share one font; any other language leaves the message font unchanged.
        switch( Lang )
        {
        case eLanguage.English:
        case eLanguage.Korea:
            if( null != Fonts.s_Inst && null != _txtMsg )
            {
                Fonts.s_Inst.SetKor_EngFont(_txtMsg);
            }
            break;
        case eLanguage.Chana:
            if( null != _txtMsg )
            {
                Fonts.s_Inst.SetChanaFont(_txtMsg);
            }
            break;
        case eLanguage.Japan:
            if( null != _txtMsg )
            {
                Fonts.s_Inst.SetJapanFont(_txtMsg);
            }
            break;
        case eLanguage.Spain:
            if( null != _txtMsg )
            {
                Fonts.s_Inst.SetSpainFont(_txtMsg);
            }
            break;
        }
    }
}
