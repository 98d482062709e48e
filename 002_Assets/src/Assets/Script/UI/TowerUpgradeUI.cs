/*
 * Drives the tower detail panel. It shows the selected tower's current stats, the stats it would
 * have after an upgrade, and an optional race-change target. It also handles the upgrade,
 * race-change, sell, close and warp buttons. SetTowerInfo fills the panel, and Update then polls
 * the player's MP every frame so that buttons disabled for lack of MP turn back on once the cost
 * is affordable. Update also refreshes the aura bonus and kill count. Every button that ends the
 * interaction calls SetCloseEvent, and the panel actually closes a short time later in Update.
 */
using UnityEngine;

public class TowerUpgradeUI : Screen2D {
	
	/// <summary>
	/// Label prefixes shared by every instance. SetLanguageOption fills them by copying each text
	/// mesh's current text, and every stat line is then built as prefix plus value.
	/// </summary>
	public static string s_KILLCOUNT_TEXT;
	public static string s_LEVEL_TEXT;
	public static string s_ATTACK_TEXT;
	public static string s_SPEED_TEXT;
	public static string s_REQUIREKILL_TEXT;
	
	/// <summary>
	/// The aura speed prefix is a minus because the aura figure is FireRate minus CurFireRate,
	/// which is shown as a reduction.
	/// </summary>
	public static string s_AURA_SPEED_TEXT = "- ";
	public static string s_AURA_ATT_TEXT = "+ ";
	
	public TextMesh		_txtName;
	public TextMesh		_txtTowerLevel;
	public TextMesh		_txtAttack;
	public TextMesh 	_txtAuraAtt;
	public TextMesh 	_txtSpeed;
	public TextMesh 	_txtAuraSpeed;
	public TextMesh 	_txtSellMp;
	public TextMesh 	_txtKillCount;
	
	public TextMesh		_txtNextName;
	public TextMesh		_txtNextTowerLevel;
	public TextMesh		_txtNextAttack;
	public TextMesh 	_txtNextSpeed;
	public TextMesh		_txtNextMp;
	
	public TextMesh		_txtRaceChangeName;
	public TextMesh		_txtRaceChangeTowerLevel;
	public TextMesh		_txtRaceChangeAttack;
	public TextMesh 	_txtRaceChangeSpeed;
	public TextMesh		_txtRaceChangeMp;
	public TextMesh		_txtRaceChangeRequireKill;
	
	public Button2D		_btnUpgrade;
	public Button2D		_btnRaceChange;
	public Button2D		_btnSell;
	public Button2D		_btnClose;
	public Button2D		_btnTowerWarp;		
	

	/// <summary>
	/// Set by SetTowerInfo and replaced by the tower that OnUpgrade returns. When it is null, the
	/// per-frame refresh in Update is skipped.
	/// </summary>
	public TowerAI		_SelectedTower;   
	public int 			_SelectedTowerLv;   
	/// <summary>
	/// Realtime timestamp at which Update closes the panel. It only counts while _bCloseEvented is
	/// true.
	/// </summary>
	public float		_MenuCloseTime;
	public bool 		_bCloseEvented;
	/// <summary>
	/// Cost of the next level. SetTowerInfo stores it, Update compares it with the player's MP, and
	/// OnUpgrade passes it to the game manager.
	/// </summary>
	public int			_NextMpCost;
	
	/// <summary>
	/// Update only flips this back to true, never to false. Once the MP cost is met, the button
	/// stays enabled until SetTowerInfo recomputes it.
	/// </summary>
	public bool 		_UpgradeEnable = true;
	
	public int			_RaceChangeMpCost;
	public int			_RaceChangeRequireKill;
	public bool 		_RaceChangeEnable = true;
	/// <summary>
	/// True when no stat exists for the next level. It blocks both upgrade and race change.
	/// </summary>
	public bool 		_IsMaxLevel;
	
	/// <summary>
	/// Registers the button handlers and checks the sound setup. The race-change button starts
	/// hidden until SetRaceChangeInfo finds a valid target.
	/// </summary>
	protected override void Init()
	{
		_btnUpgrade.AddEventListener("press", OnUpgrade);
		_btnRaceChange.AddEventListener("press", OnRaceChange);
		_btnSell.AddEventListener("press", OnSell);
		_btnClose.AddEventListener("press", OnClose);
		_btnTowerWarp.AddEventListener("press", OnWarpTower);

        // InitButtonSounds fails if there is no SoundManager or if any click clip cannot be
        // registered.
        if (false == InitButtonSounds())
        {
            cUtility.Assert(false);
        }
		
		EnableRaceChangeUI(false);
		
	}
	
	/// <summary>
	/// The labels are read from the text meshes themselves. This must run while those meshes still
	/// hold their plain labels, before SetTowerInfo writes values into them, or the prefixes would
	/// contain old numbers.
	/// </summary>
	public void SetLanguageOption(eLanguage Lang)
	{
		s_KILLCOUNT_TEXT = _txtKillCount.text;
		s_LEVEL_TEXT = _txtTowerLevel.text;
		s_ATTACK_TEXT = _txtAttack.text;
		s_SPEED_TEXT = _txtSpeed.text;
		s_REQUIREKILL_TEXT = _txtRaceChangeRequireKill.text;
	}
	
	/// <summary>
	/// Runs in this order: re-enable checks, then the pending close, then the stat refresh. The
	/// refresh is skipped once a close is pending.
	/// </summary>
	public void Update()
	{
		if (false == IsOpen)
		{
			return;
		}
		
		// Only an upgrade that was disabled for lack of MP is re-checked here. Max level stays
		// blocked.
		if (false == _IsMaxLevel && false == _UpgradeEnable)
		{
			if (GameManager.s_Inst._PlayerScript._Stat._CurrMp >= _NextMpCost)
			{
				_UpgradeEnable = true;
				_txtNextMp.renderer.material.color = Color.yellow;
			}
		}
		
		// Race change needs both enough MP and enough kills. Each requirement's text turns yellow
		// on its own as soon as it is met. For example, with cost 50, required kills 10, MP 60 and
		// kills 7, the MP text turns yellow, the kill text stays red, and _RaceChangeEnable stays
		// false.
		if (null != _SelectedTower && _btnRaceChange.isEnabled && false == _IsMaxLevel && false == _RaceChangeEnable)
		{
			bool isOk = false;
			
			if (GameManager.s_Inst._PlayerScript._Stat._CurrMp >= _RaceChangeMpCost)
			{
				isOk = true;
				if (Color.yellow != _txtRaceChangeMp.renderer.material.color)
				{
					_txtRaceChangeMp.renderer.material.color = Color.yellow;
				}
			}
			
			if (_SelectedTower._KillCount >= _RaceChangeRequireKill)
			{
				if (isOk)
				{
					_RaceChangeEnable = true;
				}
				if (Color.yellow != _txtRaceChangeRequireKill.renderer.material.color)
				{
					_txtRaceChangeRequireKill.renderer.material.color = Color.yellow;
				}
			}


		}

		// realtimeSinceStartup ignores Time.timeScale, so the close delay still runs while the
		// game is paused or slowed.
		if (true == _bCloseEvented && _MenuCloseTime < Time.realtimeSinceStartup)
		{
			_bCloseEvented = false;
			Close();
		}
		
		if (false == _bCloseEvented
			&& null != _SelectedTower)
		{
			UpdateTowerStat();	
		}
	}
	
	
	/// <summary>
	/// Shows the aura bonus only while the player is within aura range, then updates the kill count
	/// and asks SetTowerInfo to rebuild if the level changed. For example, a CurTotalAtk of 57.8
	/// against a TotalAtk of 50 truncates to "+ 7", and a FireRate of 1.5 against a CurFireRate of
	/// 1.2 shows as "- 0.3".
	/// </summary>
	void UpdateTowerStat()
	{
		bool bInsiteRange = CheckInsiteRange();
		

		TowerStat kTowerStat = _SelectedTower._Base._Stat;
		if (bInsiteRange)
		{
			_txtAuraAtt.text = s_AURA_ATT_TEXT + (int)(kTowerStat._CurTotalAtk - kTowerStat._TotalAtk);
			
			//speed는 공속이기 때문에 뺴준다. 넣고 빼고 하다보면 약간의 오차가 누적된다.
			_txtAuraSpeed.text = string.Format("{0}{1:0.0}",s_AURA_SPEED_TEXT, kTowerStat._FireRate - kTowerStat._CurFireRate );
		}
		else
		{
			_txtAuraAtt.text = string.Empty;
			_txtAuraSpeed.text = string.Empty;
		}
		
		_txtKillCount.text = s_KILLCOUNT_TEXT + _SelectedTower._KillCount.ToString();

		SetTowerInfo(_SelectedTower, false);
	}
	
	/// <summary>
	/// With NewSetting false, the rebuild is skipped while the tower's level equals
	/// _SelectedTowerLv. Passing true forces the selected tower, race-change info, texts and button
	/// states to be rebuilt.
	/// </summary>
	public void SetTowerInfo(TowerAI Tower, bool NewSetting)
	{
		if (false == NewSetting)
		{
			if (_SelectedTowerLv == Tower._Base._Stat._Level)
			{
				return;
			}
		}
		
		
		_SelectedTower = Tower;
		SetRaceChangeInfo();
		
		TowerStat kTowerStat = _SelectedTower._Base._Stat;
		TowerManager kMgr = GameManager.s_Inst._TowerMgr;
		

		
		_txtName.text = kTowerStat._NameByLanguage;
		_txtTowerLevel.text = s_LEVEL_TEXT + kTowerStat._Level.ToString();
		_txtAttack.text = s_ATTACK_TEXT + ((int)kTowerStat._TotalAtk).ToString();
		_txtSpeed.text = string.Format("{0}{1:0.0}", s_SPEED_TEXT, kTowerStat._FireRate);
		_txtSellMp.text = kTowerStat._MpCost.ToString();
		
		// The lookup uses the tower's type and current level. A null result is what marks the
		// tower as max level.
		TowerStat TowerNextStat = kMgr.GetTowerStat(kTowerStat._Type, kTowerStat._Level);
		// The default color is yellow. It turns red when the tower is at max level or the player
		// cannot afford the next level, and it is applied to the cost text at the end.
		Color FontColor = Color.yellow;
		
		if (null == TowerNextStat)
		{
			_txtNextName.text = string.Empty;
			_txtNextTowerLevel.text = string.Empty;
			_txtNextAttack.text = string.Empty;
			_txtNextSpeed.text = string.Empty;
			FontColor = Color.red;
			_txtNextMp.text = "MAX";
			_IsMaxLevel = true;

        }
		else
		{
			_txtNextName.text = TowerNextStat._NameByLanguage;
			_txtNextTowerLevel.text = s_LEVEL_TEXT + TowerNextStat._Level.ToString();
			_txtNextAttack.text =  s_ATTACK_TEXT + ((int)TowerNextStat._TotalAtk).ToString();
			_txtNextSpeed.text = string.Format("{0}{1:0.0}", s_SPEED_TEXT, TowerNextStat._FireRate);
			_NextMpCost = TowerNextStat._MpCost;
			_txtNextMp.text = _NextMpCost.ToString();
			// The flag is reset on every rebuild so that an old value cannot carry over from a
			// previous tower.
			_UpgradeEnable = true;
			if (GameManager.s_Inst._PlayerScript._Stat._CurrMp < _NextMpCost)
			{
				_UpgradeEnable = false;
				FontColor = Color.red;
			}
			
			_IsMaxLevel = false;
		}
		
		// The warp button is usable and visible only while the tower has warps left. Enable and
		// Disable are called only when the state actually changes.
		if (0 < _SelectedTower._Base._WarpCount)
		{
			if (false == _btnTowerWarp.isEnabled)
			{
				_btnTowerWarp.Enable();
				cUtility.EnableRender(_btnTowerWarp.transform, true);
			}
		}
		else
		{
			if (_btnTowerWarp.isEnabled)
			{
				_btnTowerWarp.Disable();
				cUtility.EnableRender(_btnTowerWarp.transform, false);
			}
		}

		_txtNextMp.renderer.material.color = FontColor;
	}

	/// <summary>
	/// Hides the race-change UI when the tower's race-change type is Error or no stat exists for
	/// that type at the current level. Otherwise it fills the panel and sets the cost, the kill
	/// requirement and the enable flag.
	/// </summary>
	void SetRaceChangeInfo()
	{
		if (eTowerType.Error == _SelectedTower._Base._Stat._RaceChangeType)
		{
			EnableRaceChangeUI(false);
			return;
		}
		
		TowerStat kRaceChangeTower = GameManager.s_Inst._TowerMgr.GetTowerStat(
												_SelectedTower._Base._Stat._RaceChangeType, 
												_SelectedTower._Base._Stat._Level);
		if (null == kRaceChangeTower)
		{
			EnableRaceChangeUI(false);
			return;
		}
		
		EnableRaceChangeUI(true);
		
		_txtRaceChangeName.text = kRaceChangeTower._NameByLanguage;
		_txtRaceChangeMp.text = kRaceChangeTower._MpCost.ToString();
		_txtRaceChangeAttack.text = s_ATTACK_TEXT + ((int)kRaceChangeTower._TotalAtk).ToString();
		_txtRaceChangeSpeed.text = string.Format("{0}{1:0.0}", s_SPEED_TEXT, kRaceChangeTower._FireRate);
		_txtRaceChangeTowerLevel.text = s_LEVEL_TEXT + kRaceChangeTower._Level.ToString();
		_txtRaceChangeRequireKill.text = s_REQUIREKILL_TEXT + _SelectedTower._Base._Stat._RequireKill.ToString();
				
		_RaceChangeMpCost = kRaceChangeTower._MpCost;
		_RaceChangeRequireKill = _SelectedTower._Base._Stat._RequireKill;
		// Race change starts enabled and is cleared by either failing check. MP and kills are
		// colored separately so the player can see which requirement is missing.
		_RaceChangeEnable = true;
		Color FontColor = Color.yellow;
		if (GameManager.s_Inst._PlayerScript._Stat._CurrMp < _RaceChangeMpCost)
		{
			_RaceChangeEnable = false;
			FontColor = Color.red;
		}
		_txtRaceChangeMp.renderer.material.color = FontColor;

		FontColor = Color.yellow;
		if (_SelectedTower._KillCount < _RaceChangeRequireKill)
		{
			FontColor = Color.red;
			_RaceChangeEnable = false;
		}
		_txtRaceChangeRequireKill.renderer.material.color = FontColor;
		
	}
	
	/// <summary>
	/// Switches the button's input and its rendering together. It acts only when the current state
	/// differs, so repeated calls do nothing.
	/// </summary>
	void EnableRaceChangeUI(bool bEnable)
	{
		if (true == bEnable)
		{
			if (false == _btnRaceChange.isEnabled)
			{
				_btnRaceChange.Enable();
				cUtility.EnableRender(_btnRaceChange.transform, true);
			}
		}
		else
		{
			if (_btnRaceChange.isEnabled)
			{
				_btnRaceChange.Disable();
				cUtility.EnableRender(_btnRaceChange.transform, false);
			}	
		}
	}
	
	/// <summary>
	/// The game manager returns the tower after the upgrade. The next UpdateTowerStat sees the new
	/// level and rebuilds the panel. A null result closes the panel instead.
	/// </summary>
	public void OnUpgrade(Event2D e)
	{
		if (false == _bCloseEvented
			&&  true == _UpgradeEnable
			&& false == _IsMaxLevel)
		{
            SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnUpgrade._ClickSoundStr);
            _SelectedTower = GameManager.s_Inst.OnUpgradeTower(GamePlayUIManager.s_Inst._CurTowerIndex, _NextMpCost );
			if (null == _SelectedTower)
			{
				SetCloseEvent();
			}
		}
	}
	
	/// <summary>
	/// Sends the target type, MP cost and kill requirement to the game manager, then always closes
	/// the panel.
	/// </summary>
	public void OnRaceChange(Event2D e)
	{
		if (false == _bCloseEvented 
			&&	true == _RaceChangeEnable
			&& false == _IsMaxLevel)
		{
            SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnRaceChange._ClickSoundStr);
            GameManager.s_Inst.OnRaceChangeTower(GamePlayUIManager.s_Inst._CurTowerIndex, 
				_SelectedTower._Base._Stat._RaceChangeType, _RaceChangeMpCost, _RaceChangeRequireKill);
			SetCloseEvent();
		}
	}
	
	/// <summary>
	/// Selling acts on the tower index held by GamePlayUIManager and then closes the panel.
	/// </summary>
	public void OnSell(Event2D e)
	{
		if (null == _SelectedTower)
		{
			return;
		}
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnSell._ClickSoundStr);
        GameManager.s_Inst.OnSellTower(GamePlayUIManager.s_Inst._CurTowerIndex);
		SetCloseEvent();
	}
	
	/// <summary>
	/// Hides the tower's range display before the delayed close.
	/// </summary>
	public void OnClose(Event2D e)
	{
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnClose._ClickSoundStr);
        GameManager.s_Inst._TowerMgr.HideTowerRange();
		SetCloseEvent();
	}
	
	public void OnWarpTower(Event2D e)
	{
        SoundManager.s_Inst.PlayEffect(Camera.main.transform.position, _btnTowerWarp._ClickSoundStr);
        GameManager.s_Inst.OnWarpTowerMode(_SelectedTower);
		SetCloseEvent();
	}
	
	
	/// <summary>
	/// Defers Close to Update by s_MenuCloseInterval seconds. Setting the flag also makes all
	/// buttons except sell and close ignore further presses.
	/// </summary>
	void SetCloseEvent()
	{
		_bCloseEvented = true;
		// Event가 불린 Frame에서 바로 Close 시키니 UI가 꺼지지 않는 듯 하다. 그래서 GUI를 그린 다음에 끄도록 한다.
		_MenuCloseTime = Time.realtimeSinceStartup + GamePlayUIManager.s_MenuCloseInterval;
	}

	/// <summary>
	/// Compares the planar-agnostic 3D distance between the tower and the player with the player's
	/// aura range. The test is strict, so a distance exactly equal to the range counts as outside.
	/// </summary>
	bool CheckInsiteRange()
	{
		if ((_SelectedTower._Trans.position - GameManager.s_Inst._PlayerScript._Trans.position).magnitude
			< GameManager.s_Inst._PlayerScript._Stat._AuraRange)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// For each button that has a click clip with a non-empty name, builds the sound path from the
    /// clip name, stores it on the button for PlayEffect, and registers it with the SoundManager.
    /// The first failure returns false and skips the remaining buttons, and a button without a clip
    /// keeps its existing _ClickSoundStr.
    /// </summary>
    bool InitButtonSounds()
    {
        string Path = SoundManager.s_PATH_BUTTONSOUNDPATH;
        SoundManager Sound = SoundManager.s_Inst;
        if (null == Sound)
        {
            return false;
        }

        
        string strClick;
		if (null != _btnUpgrade._ClickSound && false == cUtility.IsEmptyString(_btnUpgrade._ClickSound.name))
		{
			strClick = Path + _btnUpgrade._ClickSound.name;
			_btnUpgrade._ClickSoundStr = strClick;
			if (false == Sound.AddClip(strClick))
			{
				return false;
			}	
		}


        if (null != _btnRaceChange._ClickSound && false == cUtility.IsEmptyString(_btnRaceChange._ClickSound.name))
        {
            strClick = Path + _btnRaceChange._ClickSound.name;
            _btnRaceChange._ClickSoundStr = strClick;
            if (false == Sound.AddClip(strClick))
            {
                return false;
            }
        }

        if (null != _btnSell._ClickSound && false == cUtility.IsEmptyString(_btnSell._ClickSound.name))
        {
            strClick = Path + _btnSell._ClickSound.name;
            _btnSell._ClickSoundStr = strClick;
            if (false == Sound.AddClip(strClick))
            {
                return false;
            }
        }



        if (null != _btnClose._ClickSound && false == cUtility.IsEmptyString(_btnClose._ClickSound.name))
        {
            strClick = Path + _btnClose._ClickSound.name;
            _btnClose._ClickSoundStr = strClick;
            if (false == Sound.AddClip(strClick))
            {
                return false;
            }
        }

        if (null != _btnTowerWarp._ClickSound && false == cUtility.IsEmptyString(_btnTowerWarp._ClickSound.name))
        {
            strClick = Path + _btnTowerWarp._ClickSound.name;
            _btnTowerWarp._ClickSoundStr = strClick;
            if (false == Sound.AddClip(strClick))
            {
                return false;
            }
        }

        return true;
    }

	/// <summary>
	/// Gives every text mesh on the panel the font for the chosen language. Any language not listed
	/// here leaves the fonts unchanged.
	/// </summary>
	public void InitializeFonts( eLanguage Lang )
	{
		switch( Lang )
		{
		case eLanguage.Chana:
			{
				Fonts.s_Inst.SetChanaFont( _txtName );
				Fonts.s_Inst.SetChanaFont( _txtTowerLevel );
				Fonts.s_Inst.SetChanaFont( _txtAttack );
				Fonts.s_Inst.SetChanaFont( _txtAuraAtt );
				Fonts.s_Inst.SetChanaFont( _txtSpeed );
				Fonts.s_Inst.SetChanaFont( _txtAuraSpeed );
				Fonts.s_Inst.SetChanaFont( _txtSellMp );
				Fonts.s_Inst.SetChanaFont( _txtKillCount );
				Fonts.s_Inst.SetChanaFont( _txtNextName );
				Fonts.s_Inst.SetChanaFont( _txtNextTowerLevel );
				Fonts.s_Inst.SetChanaFont( _txtNextAttack );
				Fonts.s_Inst.SetChanaFont( _txtNextSpeed );
				Fonts.s_Inst.SetChanaFont( _txtNextMp );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeName );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeTowerLevel );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeAttack );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeSpeed );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeMp );
				Fonts.s_Inst.SetChanaFont( _txtRaceChangeRequireKill );
			}
			break;
		case eLanguage.Japan:
			{
				Fonts.s_Inst.SetJapanFont( _txtName );
				Fonts.s_Inst.SetJapanFont( _txtTowerLevel );
				Fonts.s_Inst.SetJapanFont( _txtAttack );
				Fonts.s_Inst.SetJapanFont( _txtAuraAtt );
				Fonts.s_Inst.SetJapanFont( _txtSpeed );
				Fonts.s_Inst.SetJapanFont( _txtAuraSpeed );
				Fonts.s_Inst.SetJapanFont( _txtSellMp );
				Fonts.s_Inst.SetJapanFont( _txtKillCount );
				Fonts.s_Inst.SetJapanFont( _txtNextName );
				Fonts.s_Inst.SetJapanFont( _txtNextTowerLevel );
				Fonts.s_Inst.SetJapanFont( _txtNextAttack );
				Fonts.s_Inst.SetJapanFont( _txtNextSpeed );
				Fonts.s_Inst.SetJapanFont( _txtNextMp );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeName );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeTowerLevel );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeAttack );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeSpeed );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeMp );
				Fonts.s_Inst.SetJapanFont( _txtRaceChangeRequireKill );
			}
			break;
		case eLanguage.Spain:
			{
				Fonts.s_Inst.SetSpainFont( _txtName );
				Fonts.s_Inst.SetSpainFont( _txtTowerLevel );
				Fonts.s_Inst.SetSpainFont( _txtAttack );
				Fonts.s_Inst.SetSpainFont( _txtAuraAtt );
				Fonts.s_Inst.SetSpainFont( _txtSpeed );
				Fonts.s_Inst.SetSpainFont( _txtAuraSpeed );
				Fonts.s_Inst.SetSpainFont( _txtSellMp );
				Fonts.s_Inst.SetSpainFont( _txtKillCount );
				Fonts.s_Inst.SetSpainFont( _txtNextName );
				Fonts.s_Inst.SetSpainFont( _txtNextTowerLevel );
				Fonts.s_Inst.SetSpainFont( _txtNextAttack );
				Fonts.s_Inst.SetSpainFont( _txtNextSpeed );
				Fonts.s_Inst.SetSpainFont( _txtNextMp );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeName );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeTowerLevel );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeAttack );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeSpeed );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeMp );
				Fonts.s_Inst.SetSpainFont( _txtRaceChangeRequireKill );
			}
			break;
		}
	}

}
