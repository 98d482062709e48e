/*
 * Controls the main menu scene and is reached by the UI through the static s_Inst. Start shows an
 * ad, sends a session start, and makes sure resources exist. It then applies saved options and
 * lays out the language buttons. ApplyOptionData is the shared refresh that the MainUI handlers
 * call after changing saved settings.
 */
using UnityEngine;

public class MainUIManager : Screen2DManager {
		
	public static MainUIManager	s_Inst;
	
	public ResourceData			_ResourceMgr;
	public YesNoPopup			_YesNoPopupScr;
	public MainUI				_MainUI;
	public AppQuit				_AppQuit;

	
	private MainUIManager()
	{
		s_Inst = this;
	}

	// Use this for initialization
	void Start()
	{
		MobileStateWatcher.ShowAD();
		MobileStateWatcher.SendFlurryStart();
		
		Screen.sleepTimeout = 0;
		
		Launch();
		if( null == _ResourceMgr )
		{
			_ResourceMgr = new ResourceData();
		}

		ApplyOptionData();
		_MainUI.SetLanguageButtonLayout();

		if ( null == _AppQuit )
		{
			_AppQuit = new AppQuit();
		}
	}
	
	/// <summary>
	/// If resource initialization fails, the method logs and returns before any fonts, popup
	/// strings or mute state are touched. Otherwise it pushes the saved mute flag into both
	/// SoundManager and the toggle, so they agree.
	/// </summary>
	public void ApplyOptionData()
	{
		if( !_ResourceMgr.InitializeForMainMenu() )
		{
			cUtility.Error("StageSelecUIManager::Start - ResourceMgr.InitializeForStageSelect Failed!");
			return;
		}

		_YesNoPopupScr.InitStrings();
		_YesNoPopupScr.InitializeFonts(_ResourceMgr._eLanguage);
		
		_MainUI.InitializeFonts(_ResourceMgr._eLanguage);

		bool	bMute = false;
		if( _ResourceMgr._XMLSave._SaveData._Entity._IsMute )
		{
			bMute = true;
		}
		SoundManager.s_Inst.SetMute( bMute );
		_MainUI._tglMute.SetVal( bMute );

		if( _ResourceMgr._eLanguage == eLanguage.Korea )
		{
			bMute = true;
		}
		
	}
	
	void Update()
	{
  		// Update returns once AppQuit reports it handled input this frame.
  		if( _AppQuit != null && _AppQuit.InputUpdate() ) {
			return;
		}
	}
	
	void OnGUI() {
		if ( null != _AppQuit )
		{
			_AppQuit.OnGUI();
		}
		MobileStateWatcher.BatteryCheck(eSCENETYPE.Main);
	}
	
	/// <summary>
	/// A session end is sent on pause and a fresh start on resume, pairing with the start sent in
	/// Start.
	/// </summary>
	void OnApplicationPause( bool Pause )
	{
		if(true == Pause)
		{
			MobileStateWatcher.SendFlurryEnd();
		}
		else
		{
			MobileStateWatcher.SendFlurryStart();
		}
	}
}
