/*
 * Drives the skill menu screen. It shows the player's spare skill points, each skill's level with
 * a MAX suffix, and, for the selected skill, the current level's text beside the next level's text
 * and its point cost. Init wires button presses to handlers and caches the original x positions of
 * three aura buttons; Update then runs each frame while the screen is open, lazily fetching the
 * player stat object, hiding or restoring those buttons by Insite level and refreshing all text.
 * Selecting a skill only records it in _SelectedSkill, which the upgrade handler and the
 * description refresh both read. Back schedules a delayed close that Update carries out, and reset
 * goes through a yes/no popup before skill data is reset and saved.
 */
using UnityEngine;

/**************************************************
*   스킬 UI
**************************************************/
public class SkillUI : Screen2D
{          
    // 텍스트 출력여부
    public bool _RenderTexts;

    /// <summary>
    /// Confirmation text for the reset popup, captured by InitSkillStrings from the authored text
    /// of _txtNextDesc4 before UpdateSkillDescStrings clears that mesh.
    /// </summary>
    public static string s_RESETSKILL_MSG;		    // 스킬 초기화 메세지.

    // 스킬 UI 설명 관련 텍스트
    public static string s_STRING_SP;
    /// <summary>
    /// These labels are captured by InitSkillStrings from the authored text of the description
    /// meshes, one static per mesh, so they outlive UpdateSkillDescStrings emptying those meshes.
    /// </summary>
    public static string s_NEXTNAME_STRING;
    public static string s_ATT_STRING;
    public static string s_AURARANGE_STRING;
    public static string s_ATTRATE_STRING;
    public static string s_RANGE_STRING;
    public static string s_REQSG_STRING;
    public static string s_FREEZERATE_STRING;
    public static string s_DURATION_STRING;
    public static string s_PASSIVE_STRING;
    public static string s_ACTIVE_STRING; 		

	/// <summary>
	/// Six skill buttons plus upgrade, reset and back; each press handler is attached in Init and
	/// each button's click sound path is filled by InitButtonSounds.
	/// </summary>
	public Button2D _btnInsite;
	public Button2D _btnHaste;
	public Button2D _btnMight;
	public Button2D _btnHolyFreeze;
	public Button2D _btnMeteor;
	public Button2D _btnIceStone;
    public Button2D _btnUpgrade;
    public Button2D _btnResetSkill;
	public Button2D _btnBack;

    /// <summary>
    /// Level readouts written by UpdateSkillLevelString; the Haste, Might and HolyFreeze ones are
    /// hidden by Update while Insite is at level 0.
    /// </summary>
    public TextMesh _txtSp;    
    public TextMesh _txtInsiteLv;	
    public TextMesh _txtMightLv;
    public TextMesh _txtHasteLv;
    public TextMesh _txtHolyFreezeLv;
    public TextMesh _txtMeteorLv;
    public TextMesh _txtIceStoneLv;
            
    /// <summary>
    /// Skill whose details are shown; eSkillType.Error means none, which leaves the description
    /// area blank and makes an upgrade press do nothing beyond its click sound.
    /// </summary>
    public eSkillType _SelectedSkill;
    /// <summary>
    /// Fetched from the game manager's player on the first open frame in which it is null; Update
    /// returns right after fetching, so text starts refreshing on the following frame.
    /// </summary>
    public cPlayerStat _PlayerStat;

    /// <summary>
    /// The plain meshes describe the current level and the Next meshes the following level; all are
    /// emptied and refilled by UpdateSkillDescStrings.
    /// </summary>
    public TextMesh _txtName;
    public TextMesh _txtNextName;
    public TextMesh _txtType;
    public TextMesh _txtNextType;
    public TextMesh _txtReqSP;
    public TextMesh _txtNextDesc;
    public TextMesh _txtDesc1;
    public TextMesh _txtDesc2;
    public TextMesh _txtDesc3;
    public TextMesh _txtDesc4;
    public TextMesh _txtNextDesc1;
    public TextMesh _txtNextDesc2;
    public TextMesh _txtNextDesc3;
    public TextMesh _txtNextDesc4;

    // 죄표 수정용
    public float _OrigHasteXPos = -9999.0f;
    /// <summary>
    /// -9999 is a placeholder until Init copies the buttons' real x positions; the Cur values are
    /// what Update writes back each frame, either the original x or s_BUTTON_HIDE_X_POSITION.
    /// </summary>
    public float _OrigMightXPos = -9999.0f;
    public float _OrigHolyFreezeXPos = -9999.0f;
    public float _CurHasteXPos;
    public float _CurMightXPos;
    public float _CurHolyFreezeXPos;

    /// <summary>
    /// Colours for the required-SP text: enabled when the player has at least the next level's
    /// cost, disabled otherwise.
    /// </summary>
    public static Color s_DISABLE_COLOR = Color.red;		            // 디파짓의 Remain SP 텍스트 색상 (강제업그레이드 불가능)
    public static Color s_ENABLE_COLOR = Color.yellow;		            // 디파짓의 Remain SP 텍스트 색상 (강제업그레이드 가능)
    /// <summary>
    /// Appended to a level readout when that level's entry is flagged as max, e.g. level 5 becomes
    /// "5:MAX".
    /// </summary>
    public static string s_MAX_STRING = ":MAX";                         // 스킬 Max 텍스트
    /// <summary>
    /// The aura buttons are hidden by moving them out to this x rather than by disabling them.
    /// </summary>
    public static float s_BUTTON_HIDE_X_POSITION = -6000.0f;		    // 버튼 숨김 포지션.

    // 메뉴를 나갈 시간
    public float _MenuCloseTime;
    /// <summary>
    /// _IsSpRemain selects how Update colours _txtSp; _bCloseEvented marks a pending close that
    /// Update performs once _MenuCloseTime has passed.
    /// </summary>
    public bool _IsSpRemain;
    public bool _bCloseEvented;

    /// <summary>
    /// Registers the press handlers, records the starting x of the three aura buttons as both
    /// original and current positions, and starts with no selection and texts visible. A failure to
    /// register any click sound triggers cUtility.Assert(false).
    /// </summary>
    protected override void Init()
    {
        _btnInsite.AddEventListener("press", OnInsite);
        _btnHaste.AddEventListener("press", OnHaste);
        _btnMight.AddEventListener("press", OnMight);
        _btnHolyFreeze.AddEventListener("press", OnHolyFreeze);
        _btnMeteor.AddEventListener("press", OnMeteor);
        _btnIceStone.AddEventListener("press", OnIceStone);
		_btnBack.AddEventListener("press", OnBack);
        _btnUpgrade.AddEventListener("press", OnUpgradeSkill);
        _btnResetSkill.AddEventListener("press", OnResetSkill);

		// These must be read before Update runs, because Update moves the buttons and a later read
		// could capture the hidden x instead.
		_OrigMightXPos = _btnMight.transform.localPosition.x;
	    _OrigHasteXPos = _btnHaste.transform.localPosition.x;
        _OrigHolyFreezeXPos = _btnHolyFreeze.transform.localPosition.x;

        _CurMightXPos = _OrigMightXPos;
        _CurHasteXPos = _OrigHasteXPos;
        _CurHolyFreezeXPos = _OrigHolyFreezeXPos;
        
        _SelectedSkill = eSkillType.Error;

        _bCloseEvented = false;
        // Starting at true means the first Update with Insite at level 0 performs the hide
        // transition.
        _RenderTexts = true;

        // InitButtonSounds stops at the first clip it cannot add, so a failure here can leave
        // later buttons without a sound path.
        if (!InitButtonSounds())
            cUtility.Assert(false);
    }    
            
    /// <summary>
    /// Copies each description mesh's authored text into its static label, then refreshes. It must
    /// run before any other UpdateSkillDescStrings call, because that call empties the meshes and a
    /// later copy would store empty strings.
    /// </summary>
    public void InitSkillStrings()
    {
        s_NEXTNAME_STRING = _txtNextName.text;
        s_STRING_SP = _txtReqSP.text;

        s_PASSIVE_STRING = _txtType.text;
        s_ACTIVE_STRING = _txtNextType.text;

        s_AURARANGE_STRING = _txtDesc1.text;
        s_ATTRATE_STRING = _txtDesc2.text;
        s_ATT_STRING = _txtDesc3.text;
        s_FREEZERATE_STRING = _txtDesc4.text;

        s_REQSG_STRING = _txtNextDesc1.text;
        s_RANGE_STRING = _txtNextDesc2.text;
        s_DURATION_STRING = _txtNextDesc3.text;
        // The reset confirmation message is kept in the last Next description mesh.
        s_RESETSKILL_MSG = _txtNextDesc4.text;

        UpdateSkillDescStrings();
    }

    /// <summary>
    /// Per-frame refresh while open; a pending close takes precedence over everything else, and
    /// nothing is drawn until a player stat object is available.
    /// </summary>
    protected void Update()
    {
        // 메뉴가 열여있지 않으면 리턴.
        if ( !IsOpen )
            return;      

        // 종료 이벤트가 발생하고 딜레이 시간이 지낫으면 나간다.
        if ( _bCloseEvented && _MenuCloseTime < Time.realtimeSinceStartup )
        {
            // Clearing the selection here means the menu reopens with a blank description.
            _SelectedSkill = eSkillType.Error;
            _bCloseEvented = false;
            GamePlayUIManager.s_Inst.OnCloseSkillMenu();
            return;
        }
        else if ( _PlayerStat == null )
        {
            _PlayerStat = GameManager.s_Inst._PlayerScript._Stat;
            return;
        }
                                    
        // SP text is rewritten every frame, so changes from upgrades or resets show without an
        // explicit refresh.
        _txtSp.text = _PlayerStat._CurrSp.ToString();

        // 강화가능한 지 없는 지에 따라 색상을 변경.
        if ( _IsSpRemain && !IsSPRemained() )
        {
            // Reached only when _IsSpRemain is true and SP has dropped to zero or below; while
            // _IsSpRemain is false the yellow branch runs instead on every frame.
            _txtSp.renderer.material.color = Color.red;
        }            
        else if ( !_IsSpRemain )
        {
            _txtSp.renderer.material.color = Color.yellow;
        }

        // 스킬 인사이트 없으면 
        if ( _PlayerStat._InsiteLv <= 0 )
        {
            // 텍스트 숨김.
            if ( _RenderTexts )
            {
                // The transition to hidden runs once, guarded by _RenderTexts: the three aura
                // buttons move to the hide x and their level texts are disabled below. Example:
                // Insite level 0 with texts shown sets all three Cur x values to -6000 and flips
                // _RenderTexts to false.
                _CurHasteXPos = s_BUTTON_HIDE_X_POSITION;
                _CurMightXPos = s_BUTTON_HIDE_X_POSITION;
                _CurHolyFreezeXPos = s_BUTTON_HIDE_X_POSITION;
                _RenderTexts = false;
            }
        }
        // 스킬 인사이트 있으면 
        else if ( !_RenderTexts )
        {
            // Restores the cached positions once Insite rises above zero, e.g. after Insite is
            // upgraded from 0 to 1.
            _CurHasteXPos = _OrigHasteXPos;
            _CurMightXPos = _OrigMightXPos;
            _CurHolyFreezeXPos = _OrigHolyFreezeXPos;
            _RenderTexts = true;
        }

        // Positions are applied every frame from the Cur fields, so only those fields need
        // changing to move a button; only x is overwritten, and y and z keep their current values.
        Vector3 vecHaste = _btnHaste.transform.localPosition;
        vecHaste.x = _CurHasteXPos;
        _btnHaste.transform.localPosition = vecHaste;

        Vector3 vecMight = _btnMight.transform.localPosition;
        vecMight.x = _CurMightXPos;
        _btnMight.transform.localPosition = vecMight;

        Vector3 vecHolyFreeze = _btnHolyFreeze.transform.localPosition;
        vecHolyFreeze.x = _CurHolyFreezeXPos;
        _btnHolyFreeze.transform.localPosition = vecHolyFreeze;

        // 텍스트 렌더링 값 반영.
        _txtHasteLv.renderer.enabled = _RenderTexts;
        _txtMightLv.renderer.enabled = _RenderTexts;
        _txtHolyFreezeLv.renderer.enabled = _RenderTexts;
        
        // 스킬 레벨, 스킬 정보 업데이트
        UpdateSkillLevelString();
        // Both refreshes run every frame, so the labels follow level and SP changes even without a
        // handler calling them.
        UpdateSkillDescStrings();
    }    
      
#region 버튼 이벤트
    /// <summary>
    /// Each skill handler plays its button's click sound at the main camera position, records the
    /// selection and redraws the description at once rather than waiting for the next Update.
    /// </summary>
    protected void OnInsite(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnInsite._ClickSoundStr);
        _SelectedSkill = eSkillType.Insite;
        UpdateSkillDescStrings();
    }

    protected void OnHaste(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnHaste._ClickSoundStr);
        _SelectedSkill = eSkillType.Haste;
        UpdateSkillDescStrings();                
    }

    protected void OnMight(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnMight._ClickSoundStr);
        _SelectedSkill = eSkillType.Might;
        UpdateSkillDescStrings();
    }
        
    protected void OnHolyFreeze(Event2D e)
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnHolyFreeze._ClickSoundStr);
        _SelectedSkill = eSkillType.HolyFreeze;
        UpdateSkillDescStrings();
    }

    protected void OnMeteor(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnMeteor._ClickSoundStr);
        _SelectedSkill = eSkillType.Meteor;
        UpdateSkillDescStrings();
    }

    protected void OnIceStone(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnIceStone._ClickSoundStr);
        _SelectedSkill = eSkillType.IceStone;
        UpdateSkillDescStrings();
    }

	/// <summary>
	/// Does not close at once: it sets a deadline s_MenuCloseInterval seconds ahead, and Update
	/// closes the menu after realtime passes it. A second press before then pushes the deadline
	/// further out.
	/// </summary>
	protected void OnBack(Event2D e) 
    {
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnBack._ClickSoundStr);

        _MenuCloseTime = Time.realtimeSinceStartup + GamePlayUIManager.s_MenuCloseInterval;
        _bCloseEvented = true;
	}

    /// <summary>
    /// Does nothing, not even the click sound, when SP is zero or below. Otherwise it asks the game
    /// manager to level up the selected skill unless the list entry at the current level is flagged
    /// as max. Insite, Haste, Might and HolyFreeze go through SkillAuraLevelUp, and Meteor and
    /// IceStone through SkillActiveLevelUp.
    /// </summary>
    private void OnUpgradeSkill(Event2D e) 
    {
        if ( !IsSPRemained() )
            return;

        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnUpgrade._ClickSoundStr);

        int iLv = 0;
        if ( _SelectedSkill != eSkillType.Error )
        {
	        switch ( _SelectedSkill )
	        {
                case eSkillType.Insite:
                    iLv = _PlayerStat._InsiteLv;
                    // At level 0 the short-circuit skips the list lookup and always levels up; at
                    // level 3, for example, the call happens only if
                    // _SkillInsiteList[3].IsMaxSkill is false.
                    if ( iLv <= 0 || !_PlayerStat._SkillInsiteList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillAuraLevelUp(eSkillType.Insite);
                    break;

                case eSkillType.Haste:
                    iLv = _PlayerStat._HasteLv;
                    if ( iLv <= 0 || !_PlayerStat._SkillHasteList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillAuraLevelUp(eSkillType.Haste);
                    break;

                case eSkillType.Might:
                    iLv = _PlayerStat._MightLv;
                    if ( iLv <= 0 || !_PlayerStat._SkillMightList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillAuraLevelUp(eSkillType.Might);
                    break;

                case eSkillType.HolyFreeze:
                    iLv = _PlayerStat._HolyFreezeLv;
                    if ( iLv <= 0 || !_PlayerStat._SkillHolyFreezeList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillAuraLevelUp(eSkillType.HolyFreeze);
                    break;

                case eSkillType.Meteor:
                    iLv = _PlayerStat._MeteorLv;
                    if ( iLv <= 0 || !_PlayerStat._SkillMeteorList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillActiveLevelUp(eSkillType.Meteor);
                    break;

                case eSkillType.IceStone:
                    iLv = _PlayerStat._IceStoneLv;
                    if ( iLv <= 0 || !_PlayerStat._SkillIceStoneList[iLv].IsMaxSkill )
                        GameManager.s_Inst.SkillActiveLevelUp(eSkillType.IceStone);
                    break;

                // Shuffle is accepted as a selection but has no upgrade action here.
                case eSkillType.Shuffle:
                    break;
	        }            
        }

        // Refreshes at once so the new cost and colour appear without waiting for the next Update.
        UpdateSkillDescStrings();
    }

    /// <summary>
    /// Opens the shared yes/no popup with the reset callbacks, then sets its message to the text
    /// captured by InitSkillStrings.
    /// </summary>
    public void OnResetSkill(Event2D e)
    {
        GamePlayUIManager.s_Inst._YesNoPopupScr.SetPopup(OnResetYes, OnResetNo, ePOPUP_TYPE.ResetSkill);
        GamePlayUIManager.s_Inst._YesNoPopupScr._txtMsg.text = SkillUI.s_RESETSKILL_MSG;
    }

    /// <summary>
    /// The steps run in order: the saved skill data is reset, SetPlayerSkillData(false) is called,
    /// and the player data is saved before both label sets are redrawn.
    /// </summary>
    public void OnResetYes(Event2D e)
    {
        // 여기서 초기화.
        GameManager.s_Inst._Resource._XMLSave.ResetPlayerSkill();
        GameManager.s_Inst.SetPlayerSkillData(false);
        GameManager.s_Inst.SavePlayerData();

        UpdateSkillDescStrings();
        UpdateSkillLevelString();        
    }

    /// <summary>
    /// Declining leaves all skill data untouched.
    /// </summary>
    public void OnResetNo(Event2D e)
    {
        return;
    }

#endregion

    
    /// <summary>
    /// True only for a positive SP count; zero or negative counts block upgrades and drive the red
    /// SP colour in Update.
    /// </summary>
    bool IsSPRemained()
    {
        // SP가 있는지.
        return 0 < _PlayerStat._CurrSp;
    }
    
#region 스킬 정보 표시    
    /// <summary>
    /// Writes each skill's level number and appends s_MAX_STRING when the list entry at that level
    /// index is flagged as max. A level equal to or beyond the list length leaves the data null, so
    /// no suffix is added and the list is not read out of range. Example: Haste level 2 with a
    /// three-entry list reads entry 2, while level 3 leaves hasteData null and shows just "3".
    /// </summary>
    void UpdateSkillLevelString()
	{
        SkillInsiteData insiteData = null;
        SkillHasteData hasteData = null;
        SkillMightData mightData = null;
        SkillHolyFreezeData holyFreezeData = null;
        SkillMeteorData meteorData = null;
        SkillIceStoneData iceData = null;
        SkillShuffleData shuffleData = null;

        if ( _PlayerStat._SkillInsiteList.Count > _PlayerStat._InsiteLv )
            insiteData = _PlayerStat._SkillInsiteList[_PlayerStat._InsiteLv];

        if ( _PlayerStat._SkillHasteList.Count > _PlayerStat._HasteLv )
            hasteData = _PlayerStat._SkillHasteList[_PlayerStat._HasteLv];

        if ( _PlayerStat._SkillMightList.Count > _PlayerStat._MightLv )
            mightData = _PlayerStat._SkillMightList[_PlayerStat._MightLv];

        if ( _PlayerStat._SkillHolyFreezeList.Count > _PlayerStat._HolyFreezeLv )
            holyFreezeData = _PlayerStat._SkillHolyFreezeList[_PlayerStat._HolyFreezeLv];

        if ( _PlayerStat._SkillMeteorList.Count > _PlayerStat._MeteorLv )
            meteorData = _PlayerStat._SkillMeteorList[_PlayerStat._MeteorLv];

        if ( _PlayerStat._SkillIceStoneList.Count > _PlayerStat._IceStoneLv )
            iceData = _PlayerStat._SkillIceStoneList[_PlayerStat._IceStoneLv];

        if ( _PlayerStat._SkillShuffleList.Count > _PlayerStat._ShuffleLv )
            shuffleData = _PlayerStat._SkillShuffleList[_PlayerStat._ShuffleLv];

        _txtInsiteLv.text = _PlayerStat._InsiteLv.ToString();
        if ( insiteData != null && insiteData.IsMaxSkill )
            _txtInsiteLv.text += s_MAX_STRING;

        _txtHasteLv.text = _PlayerStat._HasteLv.ToString();
        if ( hasteData != null && hasteData.IsMaxSkill )
            _txtHasteLv.text += s_MAX_STRING;

        _txtMightLv.text = _PlayerStat._MightLv.ToString();
        if ( mightData != null && mightData.IsMaxSkill )
            _txtMightLv.text += s_MAX_STRING;

        _txtHolyFreezeLv.text = _PlayerStat._HolyFreezeLv.ToString();
        if ( holyFreezeData != null && holyFreezeData.IsMaxSkill )
            _txtHolyFreezeLv.text += s_MAX_STRING;

        _txtMeteorLv.text = _PlayerStat._MeteorLv.ToString();
        if ( meteorData != null && meteorData.IsMaxSkill )
            _txtMeteorLv.text += s_MAX_STRING;

        _txtIceStoneLv.text = _PlayerStat._IceStoneLv.ToString();
        if ( iceData != null && iceData.IsMaxSkill )
            _txtIceStoneLv.text += s_MAX_STRING;
	}    
    
    /// <summary>
    /// Clears every description mesh, then fills the plain side from the entry for the current
    /// level (index level-1) and the Next side from the entry at index level, which also supplies
    /// the SP cost. Example: Might level 2 shows entry 1 as current and entry 2 as next; at level 0
    /// only the Next side is filled, and at a level equal to the list length only the current side
    /// is. The overload used matches the description line count: one for auras, three for Meteor
    /// and Shuffle, four for IceStone.
    /// </summary>
    void UpdateSkillDescStrings()
	{
        // Clearing first means that, with no selection or when a level has no current or next
        // entry, those meshes stay blank instead of keeping the previous skill's text.
        _txtReqSP.text = string.Empty;
        _txtName.text = string.Empty;
        _txtNextName.text = string.Empty;
        _txtType.text = string.Empty;
        _txtNextType.text = string.Empty;
        _txtNextDesc.text = string.Empty;
        
        _txtDesc1.text = string.Empty;
        _txtDesc2.text = string.Empty;
        _txtDesc3.text = string.Empty;
        _txtDesc4.text = string.Empty;
        
        _txtNextDesc1.text = string.Empty;
        _txtNextDesc2.text = string.Empty;
        _txtNextDesc3.text = string.Empty;
        _txtNextDesc4.text = string.Empty;

        // iLv starts at -1, so an unselected skill fails every bounds test; iSP stays 0 when there
        // is no next level.
        int iLv = -1;
        int iSP = 0;

        switch ( _SelectedSkill )
        {
            case eSkillType.Insite:
                iLv = _PlayerStat._InsiteLv;
                // The level-1 check keeps level 0 from reading index -1.
                if ( 0 <= iLv-1 &&  _PlayerStat._SkillInsiteList.Count > (iLv-1) )
                    _PlayerStat._SkillInsiteList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtType);

                if ( 0 <= iLv && _PlayerStat._SkillInsiteList.Count > iLv )
                {
                    // The Next side also receives _txtNextDesc and _txtReqSP, so the cost text is
                    // written only when a next level exists.
                    _PlayerStat._SkillInsiteList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillInsiteList[iLv].SkillPointReq; 
                }
                break;

            case eSkillType.Might:
                iLv = _PlayerStat._MightLv;
                if ( 0 <= iLv-1 && _PlayerStat._SkillMightList.Count > (iLv-1) )
                    _PlayerStat._SkillMightList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtType);

                if ( 0 <= iLv && _PlayerStat._SkillMightList.Count > iLv )
                {
                    _PlayerStat._SkillMightList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillMightList[iLv].SkillPointReq; 
                }
                break;

            case eSkillType.Haste:
                iLv = _PlayerStat._HasteLv;
                if ( 0 <= iLv-1 && _PlayerStat._SkillHasteList.Count > (iLv-1) )
                    _PlayerStat._SkillHasteList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtType);
                
                if ( 0 <= iLv && _PlayerStat._SkillHasteList.Count > iLv )
                {
                    _PlayerStat._SkillHasteList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillHasteList[iLv].SkillPointReq; 
                }
                break;

            case eSkillType.HolyFreeze:
                iLv = _PlayerStat._HolyFreezeLv;
                if ( 0 <= iLv-1 && _PlayerStat._SkillHolyFreezeList.Count > (iLv-1) )
                    _PlayerStat._SkillHolyFreezeList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtType);
                
                if ( 0 <= iLv && _PlayerStat._SkillHolyFreezeList.Count > iLv )
                {
                    _PlayerStat._SkillHolyFreezeList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillHolyFreezeList[iLv].SkillPointReq; 
                }
                break;


            case eSkillType.IceStone:
                iLv = _PlayerStat._IceStoneLv;
                if ( 0 <= iLv-1 && _PlayerStat._SkillIceStoneList.Count > (iLv-1) )
                    _PlayerStat._SkillIceStoneList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtDesc2, _txtDesc3, _txtDesc4, _txtType);
                
                if ( 0 <= iLv && _PlayerStat._SkillIceStoneList.Count > iLv )
                {
                    _PlayerStat._SkillIceStoneList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextDesc2, _txtNextDesc3, _txtNextDesc4, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillIceStoneList[iLv].SkillPointReq; 
                }
                break;


            case eSkillType.Meteor:
                iLv = _PlayerStat._MeteorLv;
                if ( 0 <= iLv-1 && _PlayerStat._SkillMeteorList.Count > (iLv-1) )
                    _PlayerStat._SkillMeteorList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtDesc2, _txtDesc3, _txtType);
                
                if ( 0 <= iLv && _PlayerStat._SkillMeteorList.Count > iLv )
                {
                    _PlayerStat._SkillMeteorList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextDesc2, _txtNextDesc3, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillMeteorList[iLv].SkillPointReq; 
                }
                break;

            case eSkillType.Shuffle:
                iLv = _PlayerStat._ShuffleLv;
                if ( 0 <= (iLv-1) && _PlayerStat._SkillShuffleList.Count > (iLv-1) )
                    _PlayerStat._SkillShuffleList[(iLv-1)].SetSkillString(_txtName, _txtDesc1, _txtDesc2, _txtDesc3, _txtType);
                
                if ( 0 <= iLv && _PlayerStat._SkillShuffleList.Count > iLv )
                {
                    _PlayerStat._SkillShuffleList[iLv].SetSkillString(_txtNextName, _txtNextDesc1, _txtNextDesc2, _txtNextDesc3, _txtNextType, _txtNextDesc, _txtReqSP);
                    iSP = _PlayerStat._SkillShuffleList[iLv].SkillPointReq; 
                }
                break;
        }

        // A zero cost leaves the colour as it was last set. Example: a cost of 3 with 5 SP gives
        // s_ENABLE_COLOR, and a cost of 6 gives s_DISABLE_COLOR.
        if ( iSP != 0 )
        {
            if ( iSP <= _PlayerStat._CurrSp )
            {
                _txtReqSP.renderer.material.color = s_ENABLE_COLOR;
            }
            else
            {
                _txtReqSP.renderer.material.color = s_DISABLE_COLOR;
            }
        }
	}

    /// <summary>
    /// For each button with a named click clip, builds the resource path as s_PATH_BUTTONSOUNDPATH
    /// plus the clip name, stores it in the button's _ClickSoundStr for later PlayEffect calls and
    /// registers it with the sound manager. Buttons with no clip or an empty clip name are skipped
    /// and keep their current _ClickSoundStr. Returns false when there is no sound manager or at
    /// the first AddClip failure, leaving the remaining buttons unprocessed.
    /// </summary>
    bool InitButtonSounds()
    {
        // 사운드 패스.
        string path = SoundManager.s_PATH_BUTTONSOUNDPATH;

        // 사운드 시스템
        SoundManager manager = SoundManager.s_Inst;
        if ( null == manager )
            return false;

        // 클립이 있고 파일이 있으면.
        string strRes;
        // The path is stored on the button before AddClip, so it is set even if registration
        // fails.
        if ( null != _btnInsite._ClickSound && !cUtility.IsEmptyString(_btnInsite._ClickSound.name) )
        {
            strRes = path + _btnInsite._ClickSound.name;
            _btnInsite._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
                return false;
        }

        if ( null != _btnHaste._ClickSound && !cUtility.IsEmptyString(_btnHaste._ClickSound.name) )
        {
            strRes = path + _btnHaste._ClickSound.name;
            _btnHaste._ClickSoundStr = strRes;
            if ( !manager.AddClip( strRes ) )
            {
                return false;
            }
        }
        if ( null != _btnMight._ClickSound && !cUtility.IsEmptyString(_btnMight._ClickSound.name) )
        {
            strRes = path + _btnMight._ClickSound.name;
            _btnMight._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }            
        }
        if ( null != _btnHolyFreeze._ClickSound && !cUtility.IsEmptyString(_btnHolyFreeze._ClickSound.name) )
        {
            strRes = path + _btnHolyFreeze._ClickSound.name;
            _btnHolyFreeze._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
        }
        if ( null != _btnMeteor._ClickSound && !cUtility.IsEmptyString(_btnMeteor._ClickSound.name) )
        {
            strRes = path + _btnMeteor._ClickSound.name;
            _btnMeteor._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
        }
        if ( null != _btnIceStone._ClickSound && !cUtility.IsEmptyString(_btnIceStone._ClickSound.name) )
        {
            strRes = path + _btnIceStone._ClickSound.name;
            _btnIceStone._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
        }
		if ( null != _btnBack._ClickSound && !cUtility.IsEmptyString(_btnBack._ClickSound.name) )
        {
            strRes = path + _btnBack._ClickSound.name;
            _btnBack._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
		}
        if ( null != _btnUpgrade._ClickSound && !cUtility.IsEmptyString(_btnUpgrade._ClickSound.name) )
        {
            strRes = path + _btnUpgrade._ClickSound.name;
            _btnUpgrade._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
        }
        if ( null != _btnResetSkill._ClickSound && !cUtility.IsEmptyString(_btnResetSkill._ClickSound.name) )
        {
            strRes = path + _btnResetSkill._ClickSound.name;
            _btnResetSkill._ClickSoundStr = strRes;
            if ( !manager.AddClip(strRes) )
            {
                return false;
            }  
        }             

        return true;    
    }

    /// <summary>
    /// Applies a language-specific font to the fourteen name, type, cost and description meshes;
    /// the SP and level readouts are not touched, and languages other than Chana, Japan and Spain
    /// change nothing.
    /// </summary>
    public void InitializeFonts(eLanguage Lang)
    {
        switch(Lang)
        {
            // 중국어.
            case eLanguage.Chana:
                Fonts.s_Inst.SetChanaFont(_txtName);
                Fonts.s_Inst.SetChanaFont(_txtNextName);
                Fonts.s_Inst.SetChanaFont(_txtType);
                Fonts.s_Inst.SetChanaFont(_txtNextType);
                Fonts.s_Inst.SetChanaFont(_txtReqSP);
                Fonts.s_Inst.SetChanaFont(_txtNextDesc);
                Fonts.s_Inst.SetChanaFont(_txtDesc1);
                Fonts.s_Inst.SetChanaFont(_txtDesc2);
                Fonts.s_Inst.SetChanaFont(_txtDesc3 );
                Fonts.s_Inst.SetChanaFont(_txtDesc4);
                Fonts.s_Inst.SetChanaFont(_txtNextDesc1);
                Fonts.s_Inst.SetChanaFont(_txtNextDesc2 );
                Fonts.s_Inst.SetChanaFont(_txtNextDesc3 );
                Fonts.s_Inst.SetChanaFont(_txtNextDesc4 );
                break;
            // 일본어.
            case eLanguage.Japan:
                Fonts.s_Inst.SetJapanFont(_txtName );
                Fonts.s_Inst.SetJapanFont(_txtNextName );
                Fonts.s_Inst.SetJapanFont(_txtType );
                Fonts.s_Inst.SetJapanFont(_txtNextType );
                Fonts.s_Inst.SetJapanFont(_txtReqSP);
                Fonts.s_Inst.SetJapanFont(_txtNextDesc );
                Fonts.s_Inst.SetJapanFont(_txtDesc1 );
                Fonts.s_Inst.SetJapanFont(_txtDesc2 );
                Fonts.s_Inst.SetJapanFont(_txtDesc3 );
                Fonts.s_Inst.SetJapanFont(_txtDesc4 );
                Fonts.s_Inst.SetJapanFont(_txtNextDesc1 );
                Fonts.s_Inst.SetJapanFont(_txtNextDesc2 );
                Fonts.s_Inst.SetJapanFont(_txtNextDesc3 );
                Fonts.s_Inst.SetJapanFont(_txtNextDesc4 );
                break;
            // 스페인어.
            case eLanguage.Spain:
                Fonts.s_Inst.SetSpainFont(_txtName );
                Fonts.s_Inst.SetSpainFont(_txtNextName );
                Fonts.s_Inst.SetSpainFont(_txtType );
                Fonts.s_Inst.SetSpainFont(_txtNextType );
                Fonts.s_Inst.SetSpainFont(_txtReqSP);
                Fonts.s_Inst.SetSpainFont(_txtNextDesc );
                Fonts.s_Inst.SetSpainFont(_txtDesc1 );
                Fonts.s_Inst.SetSpainFont(_txtDesc2 );
                Fonts.s_Inst.SetSpainFont(_txtDesc3 );
                Fonts.s_Inst.SetSpainFont(_txtDesc4 );
                Fonts.s_Inst.SetSpainFont(_txtNextDesc1 );
                Fonts.s_Inst.SetSpainFont(_txtNextDesc2 );
                Fonts.s_Inst.SetSpainFont(_txtNextDesc3 );
                Fonts.s_Inst.SetSpainFont(_txtNextDesc4 );
                break;
        }
    }
#endregion

}
