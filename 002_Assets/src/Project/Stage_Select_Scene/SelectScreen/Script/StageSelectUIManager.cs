/*
 * Builds and drives a stage-select screen: Start loads save and stage-list data through
 * ResourceData, creates an optional continue screen, then clones one template per group of stages
 * and registers the clones as the manager's screens. Order matters in Start: the continue screen
 * and the last-cleared episode/stage must be set before InitStageList, and the template in
 * s_STAGESCREEN_RES must exist before AddStageList clones it. _CurSet tracks the visible group,
 * with -1 meaning the continue screen. Update calls Launch once, two seconds after Start, and the
 * prev/next handlers step between groups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class StageSelecUIManager : Screen2DManager
{
	/// <summary>
	/// s_Inst is assigned here and read by InitContinueData and CreateStageListScreen; OnDestroy
	/// clears it again.
	/// </summary>
	private StageSelecUIManager()
	{
		s_Inst			= this;
	}

	public static GameObject s_STAGESCREEN_RES   = null;
	/// <summary>
	/// Maximum stage sets one cloned group holds before AddStageData starts a new group.
	/// </summary>
	public static int s_STAGESCREEN_CONTAINSTAGE_COUNT = 8;
	public static string s_STAGESCREEN_PREFAB    = "UI/EpisodeSet";
	public static Vector3 s_STAGESCREEN_STARTPOS = new Vector3(576, 384, 0);
	
	public void OnDestroy()
	{
		s_Inst		= null;
	}

	public static StageSelecUIManager s_Inst;
	public ContinueScreen _Continue;
	public MenuUI         _MenuUI;
	public StageDetailUI  _StageDetailUI;
	public YesNoPopup	  _YesNoPopupUI;
	
	public ResourceData   _ResourceMgr;
	public bool			  _bLaunched        = false;
	public float		  _LaunchStartTime  = 0;
	public List<StageUI>  _StageUI          = new List<StageUI>();
	public int            _CurSet           = 0;

	public int    		  _LastClearStage   = 0;
	public int    		  _LastClearEpisode = 0;
	public int    		  _NextTargetStage   = 0;
	public int    		  _NextTargetEpisode = 0;

	public AppQuit		  _AppQuit;

	public bool			  _IsStageDetail;


	public void Start()
	{
		if( Screen.orientation != ScreenOrientation.LandscapeLeft )
		{
			Screen.orientation  = ScreenOrientation.LandscapeLeft;
		}
		
		StageUI.InitRankPrefabs();
		
		_IsStageDetail = false;
		
		System.GC.Collect();

		if (_ResourceMgr == null)
		{
			_ResourceMgr					= new ResourceData();
			
			if (!_ResourceMgr.InitializeForStageSelect() )
			{
				cUtility.Error("StageSelecUIManager::Start - ResourceMgr.InitializeForStageSelect Failed!");
				return;
			}
		}

		InitContinueData();

		_LastClearEpisode = this._ResourceMgr._XMLSave._SaveRankData._Entity._LastClearEpisode;
		_LastClearStage   = this._ResourceMgr._XMLSave._SaveRankData._Entity._LastClearStage;

		// Template for every group; it is parked at (9999, 9999) and each clone is placed at
		// s_STAGESCREEN_STARTPOS instead.
		s_STAGESCREEN_RES			     = Instantiate(Resources.Load(s_STAGESCREEN_PREFAB)) as GameObject;
		s_STAGESCREEN_RES.transform.position = new Vector3(9999, 9999, 0);
			
		if( _ResourceMgr._XMLSave._SaveData._Entity._IsMute )
		{
			SoundManager.s_Inst.SetMute(true);
		}

		_StageDetailUI.InitializeFonts(_ResourceMgr._eLanguage);
		_YesNoPopupUI.InitializeFonts(_ResourceMgr._eLanguage);
		
		InitStageList();
		
		if (_AppQuit == null)
		{
			_AppQuit = new AppQuit();
		}

		// Update compares against this, so Launch runs once, 2 seconds after Start.
		_LaunchStartTime = Time.time + 2.0f;

	}



	void InitContinueData()
	{
		// Returns early in three cases: a ContinueObject already exists, no continue data was
		// loaded, or the restored object holds nothing. In the last case the new object is
		// destroyed. Otherwise _Continue is set, which makes InitStageList select the continue
		// screen.
		if( s_Inst._ResourceMgr.LoadContinueData() )
		{
			if( null != GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME) )
			{
				cUtility.Error("Already Exist ContinueObject Debug Needed!!");
				return;
			}
			
			GameObject goContinue = new GameObject(ContinueObject.s_CONTINUEOBJ_NAME);
			
			ContinueObject co = goContinue.AddComponent<ContinueObject>();
			co.RestoreFromLoadedString(s_Inst._ResourceMgr._ContinueData._strData);
			
			if( co.IsExistData() )
			{
				GameObject goContinueScreen = Instantiate(Resources.Load("UI/ContinueScreen")) as GameObject;
				goContinueScreen.name       = "ContinueScreen";
				goContinueScreen.transform.parent = transform;

				this._Continue = goContinueScreen.GetComponent<ContinueScreen>();
				this._Continue.transition.Initialize();
				
				this._default = this._Continue;
				this._Continue.manager = this;
			}
			else
			{
				Destroy(goContinue);
				return;
			}
			
			// Keeps the restored ContinueObject alive when the scene changes.
			DontDestroyOnLoad(goContinue);

			this._Continue.LoadContinueStrings();

			_StageDetailUI._txtSysMsg.text = this._Continue._ContinueExistMsg;
		}
	}

	public void InitStageList()
	{
		
		AddStageList();


		if ( null != this._Continue )
		{
			this._default = this._Continue;
			// -1 marks the continue screen as current; the prev/next handlers rely on this value.
			this._CurSet  = -1;
		}
		else
		{
			// There is no break, so the last group with the target episode that contains the
			// target stage wins.
			foreach (StageUI iter in this._StageUI)
			{
				if ( this._NextTargetEpisode == iter._Episode )
				{
					if ( iter.IsExistStageSet( this._NextTargetStage ) )
					{
						this._default = iter;
						this._CurSet  = iter.id;
					}
				}
			}
		}
		
		// The screens array is rebuilt from _StageUI, so its index i matches StageUI.id.
		screens = new Screen2D[_StageUI.Count];
		for (int i = 0; _StageUI.Count > i; i++)
		{
			screens[i] = _StageUI[i];
		}
	}


	void AddStageList()
	{
		bool bNextTargetFinding = false;
		bool bLastClear         = false;

		for (int i=0, iEnd = this._ResourceMgr._XMLStageList.GetSize(); iEnd > i; i++)
		{
			StageListDataSetEntity Entity	= this._ResourceMgr._XMLStageList.Get(i);
			// Parsed as double and then truncated, so "3.0" gives 3.
			int ep                          = (int)double.Parse(Entity.cEpisode);
			int st                          = (int)double.Parse(Entity.cStage);

			// For list (1,1),(1,2),(1,3) with last clear (1,2), (1,2) sets bLastClear, and (1,3)
			// becomes the next target.
			if ( false == bLastClear )
			{
				if( ep == this._LastClearEpisode &&
					st == this._LastClearStage   )
				{
					bLastClear = true;
				}
			}
			else if ( false == bNextTargetFinding )
			{
				if( !(ep == this._LastClearEpisode &&
					  st == this._LastClearStage  ) )
				{
					bNextTargetFinding = true;
					
					this._NextTargetEpisode = ep;
					this._NextTargetStage   = st;
				}
			}
			
			
			// Entries with a zero or negative episode or stage still count when the target is
			// searched, but get no UI.
			if ( 0 < ep && 0 < st )
			{
				this.AddStageData( ep, st );				
			}
		
		}

		// Reached when the last clear is missing from the list or is its final entry; the saved
		// last selection is used instead.
		if( false == bNextTargetFinding )
		{
			this._NextTargetStage   = this._ResourceMgr._XMLSave._SaveData._Entity._LastSelectedStage;
			this._NextTargetEpisode = this._ResourceMgr._XMLSave._SaveData._Entity._LastSelectedEpisode;

		}
	}
	
	public void Update()
	{
		if ( false == _bLaunched && this._LaunchStartTime < Time.time )
		{
			_bLaunched = true;
			Launch();
		}
		
		// AppQuit.cs
		if (_AppQuit != null)
		{
			_AppQuit.InputUpdate();
		}
	}


	public void OnShowPrevList()
	{
		// Stepping back from group 0 goes to the continue screen only if one exists.
		if(0 < this._CurSet)
		{
			this._StageUI[this._CurSet].Collapse();
			this._CurSet--;
			this._StageUI[this._CurSet].Expand();
		}
		else if (this._CurSet == 0 && null != this._Continue)
		{
			this._StageUI[this._CurSet].Collapse();
			this._CurSet = -1;
			this._Continue.Expand();
		}
	}
	
	public void OnShowNextList()
	{
		// Moving forward uses Close/Open, while moving back uses Collapse/Expand.
		if(0 <= this._CurSet && (this._StageUI.Count - 1) > this._CurSet)
		{
			this._StageUI[this._CurSet].Close();
			this._CurSet++;
			this._StageUI[this._CurSet].Open();
		}
		else if (this._CurSet == -1 && null != this._Continue)
		{
			this._Continue.Close();
			this._CurSet = 0;
			this._StageUI[this._CurSet].Open();
		}
	}
	
	public bool IsLastClearWasEndOfEpisode()
	{
		// Nothing cleared yet counts as the end of an episode.
		if ( 0 >= this._LastClearStage || 0 >= this._LastClearEpisode )
			return true;
		
		
		int LastStageNum = 0;
		
		// One episode can span several groups, so the highest stage number among all its groups is
		// used.
		foreach(StageUI iter in _StageUI)
		{
			if ( this._LastClearEpisode == iter._Episode )
			{
				int iLastStageNum  = iter.GetLastStageNum();
				
				if( LastStageNum < iLastStageNum )
				{
					LastStageNum = iLastStageNum;
				}
			}
		}
		
		
		if( this._LastClearStage == LastStageNum )
			return true;
		
		return false;
	}
	
	void AddStageData( int Ep, int Stage)
	{
		// The first group created also becomes the default screen.
		if( 0 >= this._StageUI.Count )
		{
			CreateStageListScreen(Ep);
			this._default = this._StageUI[0];
			
		}
		
		StageUI pCurStage = this._StageUI[this._StageUI.Count-1];
		
		// A new group starts when the episode changes or when the last group's _StageSetCount
		// reaches the limit.
		if ( pCurStage._Episode != Ep || s_STAGESCREEN_CONTAINSTAGE_COUNT <= pCurStage._StageSetCount )
		{
			CreateStageListScreen(Ep);
			pCurStage = this._StageUI[this._StageUI.Count-1];
		}
		
		eRANK NormalRank;
		eRANK HardRank;
		eRANK HellRank;
		
		
		
		this._ResourceMgr._XMLSave.GetStageClearRank(Ep, Stage, out NormalRank, out HardRank, out HellRank);
					
		pCurStage.AddStage(Stage, NormalRank, HardRank, HellRank);
		
	}
	
	void CreateStageListScreen(int Episode)
	{
		GameObject goEpisodeSet = Instantiate(s_STAGESCREEN_RES, 
		                              s_STAGESCREEN_STARTPOS, Quaternion.identity) as GameObject;
		goEpisodeSet.name       = "EpisodeSet";
		goEpisodeSet.transform.parent = transform;
		
		StageUI EpisodeSetUI = goEpisodeSet.GetComponent<StageUI>();
		
		EpisodeSetUI.manager   = StageSelecUIManager.s_Inst;
		// id is the index the group will have in _StageUI, which _CurSet uses.
		EpisodeSetUI.id        = _StageUI.Count;
		EpisodeSetUI._Episode  = Episode;
		EpisodeSetUI.Initialize();
		EpisodeSetUI.transition.Initialize();
		
		this._StageUI.Add(EpisodeSetUI);
	}
	
	void OnGUI()
	{
		// AppQuit.cs
		if (_AppQuit != null)
		{
			_AppQuit.OnGUI();
		}

		MobileStateWatcher.BatteryCheck(eSCENETYPE.StageSelect);
	}

	void OnApplicationPause(bool Pause)
	{
		// Pausing sends the end event, and resuming sends the start event.
		if (Pause)
			MobileStateWatcher.SendFlurryEnd();
		else
			MobileStateWatcher.SendFlurryStart();
	}
}
