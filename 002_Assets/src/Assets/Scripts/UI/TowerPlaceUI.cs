/*
 * Shows the tower-placement bar: four toggles (electric, fire, ice, wind), a cancel button and an
 * explanation text. Selecting an affordable toggle clears the other three and turns on place mode
 * in GameManager, which also shows the cancel button and explanation. Update polls the player's MP
 * every 0.1 s and recolours each cost label when its tower turns affordable or unaffordable.
 * InitPlacedata must run first to load costs; until then every cost is 0. PlaceTower reads the
 * active toggle, rechecks MP, notifies GameManager and resets all toggles and place mode.
 */
using System;
using UnityEngine;

public class TowerPlaceUI : Screen2D
{
	public Toggle2D _tglElecIcon;
	public Toggle2D _tglFireIcon;
	public Toggle2D _tglIceIcon;
	public Toggle2D _tglWindIcon;

	public Button2D _btnCancelPlace;

	public TextMesh _txtElecCost;
	public TextMesh _txtFireCost;
	public TextMesh _txtIceCost;
	public TextMesh _txtWindCost;

	public TextMesh _Explane;

	/// <summary>
	/// Place costs loaded by InitPlacedata. They stay 0 until it runs, so every tower counts as
	/// affordable before that.
	/// </summary>
	public int _ElecMpCost = 0;
	public int _FireMpCost = 0;
	public int _IceMpCost = 0;
	public int _WindMpCost = 0;

	/// <summary>
	/// Last affordability state per tower, so CheckPlaceEnable recolours a label only when the
	/// state flips. They start false: a tower already unaffordable at the first tick keeps its
	/// label's original colour.
	/// </summary>
	public bool _ElecEnable = false;
	public bool _FireEnable = false;
	public bool _IceEnable = false;
	public bool _WindEnable = false;

	public static String s_ELEC_DEFAULT_NAME = "Electric Lv1";
	public static String s_WIND_DEFAULT_NAME = "Wind Lv1";
	public static String s_FIRE_DEFAULT_NAME = "Fire Lv1";
	public static String s_ICE_DEFAULT_NAME = "Ice Lv1";

	public static Color s_UI_HIDECOLOR = new Color(0,0,0,0);
	public static Color s_UI_SHOWCOLOR = new Color(1,1,1,1);
	public static Color s_UI_DISABLECOLOR = new Color(1,1,1,0.5f);

	/// <summary>
	/// Measured against Time.realtimeSinceStartup, so polling continues even when Time.timeScale is
	/// 0.
	/// </summary>
	public static float s_UPDATEINTERVAL = 0.1f;
	public static String s_MPCOST_STRING = "MP : ";

	public bool _Inited = false;

	protected override void Init()
	{
		//Add UI Event Listener
		_btnCancelPlace.AddEventListener("press", OnCancelPlace);		
		// Cancel button and explanation stay hidden until a toggle is selected.
		_btnCancelPlace.renderer.enabled = false;
		_Explane.renderer.enabled = false;

		_tglElecIcon.AddEventListener("release", OnElecPlace);		
		_tglFireIcon.AddEventListener("release", OnFirePlace);
		_tglIceIcon.AddEventListener("release", OnIcePlace);	
		_tglWindIcon.AddEventListener("release", OnWindPlace);

		// If any button sound fails to register, the assert fires; the listeners above are already
		// attached.
		if( !InitButtonSounds() )
			cUtility.Assert( false );
	}

	public float _NextUpdateTime = 0.0f;
	public void Update()
	{
		// Throttle: skips the work until the interval has passed since the last refresh.
		if( _NextUpdateTime > Time.realtimeSinceStartup )
			return;
		
		_NextUpdateTime = s_UPDATEINTERVAL + Time.realtimeSinceStartup;

		// MP is read once and compared with all four costs in the same tick.
		int PlayerMp = GameManager.s_Inst._PlayerScript._Stat._CurrMp;

		_ElecEnable = CheckPlaceEnable( PlayerMp, _txtElecCost, _ElecMpCost, _ElecEnable );
		_FireEnable = CheckPlaceEnable( PlayerMp, _txtFireCost, _FireMpCost, _FireEnable );
		_IceEnable =  CheckPlaceEnable( PlayerMp, _txtIceCost, _IceMpCost, _IceEnable );
		_WindEnable = CheckPlaceEnable( PlayerMp, _txtWindCost, _WindMpCost, _WindEnable );
	}

	public void OnElecPlace( Event2D e)
	{
		// The toggle's val already holds the state the player just chose; the same pattern repeats
		// in the other three handlers.
		bool selected = _tglElecIcon.val;
		if( selected )
		{
			// Too little MP: the toggle is switched back off with no sound, and place mode is left
			// unchanged.
			if( _ElecMpCost > GameManager.s_Inst._PlayerScript._Stat._CurrMp)
			{
				_tglElecIcon.SetVal( false );
				return;
			}

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglElecIcon._OnSoundStr );
			// Clearing the other toggles keeps at most one tower type selected.
			_tglFireIcon.SetVal( false ); 
			_tglIceIcon.SetVal( false ); 
			_tglWindIcon.SetVal( false );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglElecIcon._OffSoundStr );
		}

		// Deselecting leads to SetPlaceMode(false), which hides the cancel button and explanation
		// again.
		SetPlaceMode( selected );
	}

	public void OnFirePlace( Event2D e)
	{
		bool selected = _tglFireIcon.val;
		if( selected )
		{
			if( _FireMpCost > GameManager.s_Inst._PlayerScript._Stat._CurrMp)
			{
				_tglFireIcon.SetVal( false );
				return;
			}

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglFireIcon._OnSoundStr );
			_tglElecIcon.SetVal( false ); 
			_tglIceIcon.SetVal( false ); 
			_tglWindIcon.SetVal( false );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglFireIcon._OffSoundStr );
		}


		SetPlaceMode( selected );
	}

	public void OnIcePlace( Event2D e)
	{
		bool selected = _tglIceIcon.val;
		if( selected )
		{
			if( _IceMpCost > GameManager.s_Inst._PlayerScript._Stat._CurrMp)
			{
				_tglIceIcon.SetVal( false );
				return;
			}

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglIceIcon._OnSoundStr );
			_tglElecIcon.SetVal( false ); 
			_tglFireIcon.SetVal( false ); 
			_tglWindIcon.SetVal( false );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglIceIcon._OffSoundStr );
		}


		SetPlaceMode( selected );
	}

	public void OnWindPlace( Event2D e)
	{
		bool selected = _tglWindIcon.val;
		if( selected )
		{
			if( _WindMpCost > GameManager.s_Inst._PlayerScript._Stat._CurrMp)
			{
				_tglWindIcon.SetVal( false );
				return;
			}

			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglWindIcon._OnSoundStr );
			_tglElecIcon.SetVal( false ); 
			_tglFireIcon.SetVal( false ); 
			_tglIceIcon.SetVal( false );
		}
		else
		{
			SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _tglWindIcon._OffSoundStr );
		}

		SetPlaceMode( selected );
	}	

	public void OnCancelPlace(Event2D e)
	{
		// The button keeps its listener while hidden, so presses are ignored unless it is visible.
		if (!_btnCancelPlace.renderer.enabled)
			return;

		SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnCancelPlace._ClickSoundStr );
		SetPlaceMode(false);
		_tglElecIcon.SetVal( false );
		_tglFireIcon.SetVal( false ); 
		_tglIceIcon.SetVal( false ); 
		_tglWindIcon.SetVal( false );
	}

	private void SetPlaceMode( bool bSelected )
	{
		// GameManager is told first; then the cancel button and explanation are shown or hidden to
		// match.
		GameManager.s_Inst.SetPlaceMode(bSelected);

		//켜져 있으면 꺼지게 하고
		if( !bSelected )
		{
			//Modal끄고
			_btnCancelPlace.renderer.enabled = false;			
			_Explane.renderer.enabled = false;
		}
		else	//Off이면 켠다.
		{
			_btnCancelPlace.renderer.enabled = true;	
			// The cancel button is re-enabled each time place mode turns on.
			_btnCancelPlace.Enable();
			_Explane.renderer.enabled = true;
		}		
	}

	public void PlaceTower()
	{				
		// With no toggle on, the 9999 sentinel makes the MP check below return early unless the
		// player has at least 9999 MP.
		eTowerType towerType = eTowerType.Error;
		int MpValue = 9999;
		// If several toggles were on, the first in the order electric, fire, ice, wind decides the
		// type.
		if( _tglElecIcon.val  )
		{
			towerType = eTowerType.Electronic;
			MpValue = _ElecMpCost;
		}
		else if( _tglFireIcon.val  )
		{
			towerType = eTowerType.Fire;
			MpValue = _FireMpCost;
		}
		else if( _tglIceIcon.val  )
		{
			towerType = eTowerType.Ice;
			MpValue = _IceMpCost;
		}
		else if( _tglWindIcon.val  )
		{
			towerType = eTowerType.Wind;
			MpValue = _WindMpCost;
		}

		// MP is checked again because it may have dropped since selection. With cost 30 and MP 25
		// this returns, and the toggle and place mode stay on.
		if( GameManager.s_Inst._PlayerScript._Stat._CurrMp < MpValue )
			return;

		// A false result only triggers the assert; the reset below still runs.
		if( !GameManager.s_Inst.OnTowerPlaceNotify( towerType ) )
			cUtility.Assert( false );

		SetPlaceMode(false);
		_tglElecIcon.SetVal( false );
		_tglFireIcon.SetVal( false ); 
		_tglIceIcon.SetVal( false ); 
		_tglWindIcon.SetVal( false );
		return;
	}


	/// <summary>
	/// Returns the new affordability and recolours only on a change. Cost equal to MP counts as
	/// affordable. Example: cost 40, MP 30, IsEnable true gives red and returns false. At the next
	/// tick it returns false again without touching the colour.
	/// </summary>
	private bool CheckPlaceEnable( int PlayerMp, TextMesh Txt, int Cost, bool IsEnable )
	{
		if( Cost > PlayerMp )
		{
			if( IsEnable )
			{
				Txt.renderer.material.color = Color.red;
				IsEnable = false;
			}
		}
		else
		{
			if( !IsEnable )
			{
				Txt.renderer.material.color = Color.yellow;
				IsEnable = true;
			}						
		}

		return IsEnable;
	}

	private bool InitButtonSounds()
	{
		// Each sound string is the button sound path plus the clip asset's name. It is stored on
		// the widget and later passed to PlayEffect in the handlers.
		String pathStr = SoundManager.s_PATH_BUTTONSOUNDPATH;
		SoundManager SoundMgr = SoundManager.s_Inst;
		
		// With no SoundManager, no sound strings are built.
		if(null == SoundMgr)
			return false;
		
		String buildStr;

		// A missing clip or empty name is skipped, leaving that sound string as it was. Any
		// AddClip failure returns false at once, so the clips after it are not registered.
		if( null != _tglElecIcon._OnSound && !cUtility.IsEmptyString( _tglElecIcon._OnSound.name ))
		{
			buildStr = pathStr + _tglElecIcon._OnSound.name;
			_tglElecIcon._OnSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}


		if( null != _tglElecIcon._OffSound && !cUtility.IsEmptyString( _tglElecIcon._OffSound.name ))
		{
			buildStr = pathStr + _tglElecIcon._OffSound.name;
			_tglElecIcon._OffSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglFireIcon._OnSound && !cUtility.IsEmptyString( _tglFireIcon._OnSound.name ))
		{
			buildStr = pathStr + _tglFireIcon._OnSound.name;
			_tglFireIcon._OnSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglFireIcon._OffSound && !cUtility.IsEmptyString( _tglFireIcon._OffSound.name ))
		{
			buildStr = pathStr + _tglFireIcon._OffSound.name;
			_tglFireIcon._OffSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglIceIcon._OnSound && !cUtility.IsEmptyString( _tglIceIcon._OnSound.name ))
		{
			buildStr = pathStr + _tglIceIcon._OnSound.name;
			_tglIceIcon._OnSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglIceIcon._OffSound && !cUtility.IsEmptyString( _tglIceIcon._OffSound.name ))
		{
			buildStr = pathStr + _tglIceIcon._OffSound.name;
			_tglIceIcon._OffSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglWindIcon._OnSound && !cUtility.IsEmptyString( _tglWindIcon._OnSound.name ))
		{
			buildStr = pathStr + _tglWindIcon._OnSound.name;
			_tglWindIcon._OnSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _tglWindIcon._OffSound && !cUtility.IsEmptyString( _tglWindIcon._OffSound.name ))
		{
			buildStr = pathStr + _tglWindIcon._OffSound.name;
			_tglWindIcon._OffSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		if( null != _btnCancelPlace._ClickSound && !cUtility.IsEmptyString( _btnCancelPlace._ClickSound.name ) )
		{
			buildStr = pathStr + _btnCancelPlace._ClickSound.name;
			_btnCancelPlace._ClickSoundStr = buildStr;
			if( !SoundMgr.AddClip( buildStr ) )
				return false;
		}

		return true;
	}

	// 타워리스트에서 1레벨 타워(s_*_DEFAULT_NAME)의 MP비용을 읽어 설치비용으로 쓴다.
	public void InitPlacedata( TowerList towerList )
	{
		// The cost text is parsed as a double and truncated, so "12.7" becomes 12. Non-numeric
		// text makes double.Parse throw. If a name appears twice, the later row wins; a missing
		// name keeps the previous cost.
		for( int i = 0; i < towerList.GetSize(); ++i )
		{
			String NameE = towerList.GetNameE( i );
			if( s_ELEC_DEFAULT_NAME == NameE )		{ _ElecMpCost = (int)double.Parse( towerList.GetMPCost( i ) ); }
			else if( s_FIRE_DEFAULT_NAME == NameE )	{ _FireMpCost = (int)double.Parse( towerList.GetMPCost( i ) ); }
			else if( s_ICE_DEFAULT_NAME == NameE )	{ _IceMpCost = (int)double.Parse( towerList.GetMPCost( i ) ); }
			else if( s_WIND_DEFAULT_NAME == NameE )	{ _WindMpCost = (int)double.Parse( towerList.GetMPCost( i ) ); }
		}

		// Labels read like "MP : 12". Their colour is set later by Update via CheckPlaceEnable.
		_txtElecCost.text = s_MPCOST_STRING + _ElecMpCost.ToString();
		_txtFireCost.text = s_MPCOST_STRING + _FireMpCost.ToString();
		_txtIceCost.text = s_MPCOST_STRING + _IceMpCost.ToString();
		_txtWindCost.text = s_MPCOST_STRING + _WindMpCost.ToString();

		_Inited = true;
	}

	public void InitializeFonts( eLanguage Lang )
	{
		// Only these three languages change the explanation font; any other value leaves it as it
		// is. The cost labels are never refonted.
		switch( Lang )
		{
		case eLanguage.Chana:			
			Fonts.s_Inst.SetChanaFont( _Explane );
			break;
		case eLanguage.Japan:			
			Fonts.s_Inst.SetJapanFont( _Explane );
			break;
		case eLanguage.Spain:			
			Fonts.s_Inst.SetSpainFont( _Explane );
			break;
		}
	}
}
