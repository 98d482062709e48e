using UnityEngine;

// 게임플레이 씬의 관리자 : 씬 오브젝트 "GameManager" 에 붙는다.
// 시작할 때 리소스, 플레이어, 타워/몬스터/시나리오 관리자, 카메라, UI, 스테이지 맵을 준비하고
// 매 프레임 관리자들을 돌리고 입력을 나눠준다.
public class GameManager : MonoBehaviour
{
	public static GameManager s_Inst;

	/// <summary>
	/// Formatted with episode then stage, so episode 1, stage 3 loads the resource "Map/Stage1_3".
	/// </summary>
	public static string s_MAP_PATH_FORMAT = "Map/Stage{0}_{1}";		// 스테이지 맵 프리팹 ( Notify, WayPoint, Ground )
	public static string s_GRID_NAME = "Grid";
	public static string s_STAGESELECT_SCENE = "Scene_StageSelect";

	public ResourceData _Resource;
	public EffectManager _EffectMgr;
	public Player _PlayerScript;				// 씬이 채워준다.
	public TowerManager _TowerMgr;
	public MonsterManager _MonsterMgr;
	public ScenarioManager _ScenarioMgr;
	public GameCamera _CameraScript;			// 씬이 채워준다. ( 메인 카메라 )
	public GameObject _GridObj;					// 타워 설치/워프 때 보이는 그리드 ( 맵의 "Grid" )

	// ( Wave % 10 ) 이 이 값이면 스피드/면역/보스 웨이브 ( GameData )
	public int _SpeedWaveIdentifier;
	public int _ImmuneWaveIdentifier;
	public int _BossWaveIdentifier;

	// 플레이 시간 = _PlayedTime ( 이어하기로 복원된 시간 ) + Time.time - _PlayStartTime
	public float _PlayStartTime;
	public float _PlayedTime;


	void Awake()
	{
		// Set in Awake so that every other object's Start can already reach GameManager.s_Inst.
		s_Inst = this;

		// 다른 오브젝트들이 Start 에서 이펙트를 캐싱하므로 가장 먼저 만든다.
		_EffectMgr = new EffectManager();
	}

	void Start()
	{
		//==================================
		// XML, 세이브
		_Resource = new ResourceData();
		if ( !_Resource.InitializeForGamePlay() )
		{
			cUtility.Error( "GameManager::Start - _Resource.InitializeForGamePlay() Failed!" );
			// On failure the rest of Start is skipped, so the managers, map and grid are never
			// created.
			return;
		}

		int Episode = _Resource._XMLSave._SaveData._Entity._LastSelectedEpisode;
		int Stage = _Resource._XMLSave._SaveData._Entity._LastSelectedStage;
		bool bMute = _Resource._XMLSave._SaveData._Entity._IsMute;

		//==================================
		// 플레이어
		_PlayerScript.Initialize();
		if ( !( 0 == Episode && 0 == Stage ) )		// 튜토리얼은 시나리오가 정한다 ( SetPlayerStat )
		{
			SetPlayerSkillData( true );
		}

		//==================================
		// 타워, 몬스터 ( 몬스터 초기화는 맵의 Notify 가 OnSceneStartNotify 로 알려줄 때 )
		_TowerMgr = new TowerManager();
		if ( !_TowerMgr.Initialize() )
		{
			cUtility.Error( "GameManager::Start - _TowerMgr.Initialize() Failed!" );
		}

		_MonsterMgr = new MonsterManager();

		//==================================
		// 시나리오 ( 튜토리얼, 스테이지 이벤트 )
		_ScenarioMgr = new ScenarioManager();
		_ScenarioMgr.Initialize( Episode, Stage );

		//==================================
		// 웨이브 식별자
		GameDataDataSetEntity GameDataXML = _Resource._XMLGameData.Get( 0 );
		// The value is parsed as a double and then truncated toward zero, so "3.0" and "3.7" both
		// give 3.
		_SpeedWaveIdentifier = (int)double.Parse( GameDataXML.cSpeedwave );
		_ImmuneWaveIdentifier = (int)double.Parse( GameDataXML.cImmuneWave );
		_BossWaveIdentifier = (int)double.Parse( GameDataXML.cBossWave );

		//==================================
		// UI, 옵션
		GamePlayUIManager.s_Inst.InitXMLData();
		GamePlayUIManager.s_Inst.SetLanguageOption( _Resource._eLanguage );
		SoundManager.s_Inst.SetMute( bMute );
		GamePlayUIManager.s_Inst.SetMuteOption( bMute );

		// Taken before the map is loaded, so the clear time includes the frame that builds the
		// map.
		_PlayStartTime = Time.time;

		//==================================
		// 스테이지 맵
		string MapPath = string.Format( s_MAP_PATH_FORMAT, Episode, Stage );
		Object MapRsc = Resources.Load( MapPath );
		if ( null == MapRsc )
		{
			cUtility.Error( "GameManager::Start - Resources.Load(", MapPath, ") Failed!" );
		}
		else
		{
			Instantiate( MapRsc );
		}

		// Must run after the map is instantiated, because the grid is part of the map prefab.
		// GameObject.Find only returns active objects.
		_GridObj = GameObject.Find( s_GRID_NAME );
		ShowGrid( false );
	}

	void Update()
	{
		// The scenario updates first so that entering event mode blocks input in the same frame.
		_ScenarioMgr.Update();

		if ( !_ScenarioMgr._IsEventMode )
		{
			InputUpdate();
		}

		// 초기화 전에는 방어HP 가 0 이라 게임오버가 되므로 초기화 후에만.
		if ( _MonsterMgr._IsInited )
		{
			_MonsterMgr.Update();
		}
	}

	// 터치 입력 : 앞의 것이 터치를 쓰면 ( false ) 뒤로 넘기지 않는다.
	void InputUpdate()
	{
		// Input stops here when the UI hit test returns false.
		if ( !GamePlayUIManager.s_Inst.UIHitTest() )
		{
			return;
		}

		ePlayerState eState = _PlayerScript._Stat._eState;

		// 액티브 스킬 조준
		if ( ePlayerState.ActiveSkill == eState )
		{
			_PlayerScript.InputUpdate();
			return;
		}

		// 타워 워프
		if ( _TowerMgr._IsTowerWarpMode )
		{
			_TowerMgr.WarpInputUpdate();
			return;
		}

		// 타워 설치 위치 선택
		if ( ePlayerState.PlaceMode == eState
			|| ePlayerState.PlaceModePicked == eState )
		{
			_PlayerScript.PlaceModeInputUpdate();
			return;
		}

		// Monsters only take input after OnSceneStartNotify has initialized them.
		if ( _MonsterMgr._IsInited && !_MonsterMgr.InputUpdate() )
		{
			return;
		}

		if ( !_TowerMgr.InputUpdate() )
		{
			return;
		}

		_PlayerScript.InputUpdate();
	}

	#region Notify
	// 맵의 Notify 가 알려준다 ( Start 에서 만든 맵이 다음 프레임에 ) : WayPoint 가 생겼으므로 몬스터 관리자를 초기화.
	public void OnSceneStartNotify( int Episode, int StageNum, int PathCount, int DestCount )
	{
		if ( !_MonsterMgr.Initialize( this, Episode, StageNum, PathCount, DestCount ) )
		{
			cUtility.Error( "GameManager::OnSceneStartNotify - _MonsterMgr.Initialize( Stage:", Episode.ToString(), "-", StageNum.ToString(), " ) Failed!" );
		}
	}

	public void MonsterDeadEvent( int TowerID, int MobID, int Exp, int MP, int SG )
	{
		_TowerMgr.OnDeadMonster( TowerID );
		_MonsterMgr.OnDeadMonster( MobID );
		_PlayerScript.OnKilledMonster( Exp, MP, SG );
	}
	#endregion

	#region Tower
	// 타워 설치 모드 켜기/끄기 ( TowerPlaceUI )
	public void SetPlaceMode( bool bSelected )
	{
		if ( bSelected )
		{
			GamePlayUIManager.s_Inst.OnTowerPlaceMode();
			_TowerMgr.HideTowerRange();
			_PlayerScript.ChangeState( ePlayerState.PlaceMode );
			ShowGrid( true );
		}
		else
		{
			ePlayerState eState = _PlayerScript._Stat._eState;
			if ( ePlayerState.PlaceMode == eState
				|| ePlayerState.PlaceModePicked == eState )
			{
				_PlayerScript.ChangeState( ePlayerState.Idle );
			}
			cUtility.EnableRender( _PlayerScript._PlaceEffect, false );
			cUtility.EnableRender( _PlayerScript._PlaceDisableEffect, false );
			ShowGrid( false );
		}
	}

	// 플레이어가 설치 위치에 도착 : 타워를 세우고 1레벨 MP 를 깎는다. ( MP 는 TowerPlaceUI 가 확인했다 )
	public bool OnTowerPlaceNotify( eTowerType TowerType )
	{
		if ( !_TowerMgr.PlaceTower( TowerType, _PlayerScript._TargetPosition ) )
		{
			cUtility.Error( "GameManager::OnTowerPlaceNotify - _TowerMgr.PlaceTower(", TowerType.ToString(), ") Failed!" );
			return false;
		}

		// Index 0 is the level 1 stat, so placing a tower always costs its first level MP.
		_PlayerScript._Stat._CurrMp -= _TowerMgr.GetTowerStat( TowerType, 0 )._MpCost;
		return true;
	}

	// 업그레이드된 타워를 돌려준다. 실패하면 null.
	public TowerAI OnUpgradeTower( int TowerID, int MpCost )
	{
		// MP is checked before the upgrade but only deducted after it succeeds, so a failed
		// upgrade costs nothing.
		if ( _PlayerScript._Stat._CurrMp < MpCost )
		{
			return null;
		}

		TowerAI UpgradedTower;
		if ( !_TowerMgr.UpgradeTower( TowerID, out UpgradedTower ) )
		{
			return null;
		}

		_PlayerScript._Stat._CurrMp -= MpCost;
		_TowerMgr.ShowTowerRange( UpgradedTower );
		return UpgradedTower;
	}

	public void OnRaceChangeTower( int TowerID, eTowerType RaceChangeType, int MpCost, int RequireKill )
	{
		// The range display is hidden even when the race change is refused for lack of MP or
		// fails.
		_TowerMgr.HideTowerRange();

		if ( _PlayerScript._Stat._CurrMp < MpCost )
		{
			return;
		}

		if ( !_TowerMgr.RaceChangeTower( TowerID, RaceChangeType, RequireKill ) )
		{
			return;
		}

		_PlayerScript._Stat._CurrMp -= MpCost;
	}

	public void OnSellTower( int TowerID )
	{
		_TowerMgr.HideTowerRange();

		int Mp = _TowerMgr.SellTower( TowerID );
		// A negative value means the sale failed. Zero still counts as a sale and reaches
		// TowerSold.
		if ( 0 > Mp )
		{
			return;
		}

		_PlayerScript.TowerSold( Mp );
	}

	// 워프 모드 : 다음 터치는 TowerManager.WarpInputUpdate 로 간다. ( OnYesWarp/OnNoWarp 가 끝낸다 )
	public void OnWarpTowerMode( TowerAI Tower )
	{
		_TowerMgr.HideTowerRange();
		_TowerMgr._IsTowerWarpMode = true;
		_TowerMgr._WarpingTower = Tower;
		ShowGrid( true );
	}
	#endregion

	#region Skill
	public void SkillAuraLevelUp( eSkillType Type )
	{
		if ( _PlayerScript.SkillAuraLevelUp( Type ) )
		{
			SavePlayerData();
		}
	}

	public void SkillActiveLevelUp( eSkillType Type )
	{
		if ( _PlayerScript.SkillActiveLevelUp( Type ) )
		{
			SavePlayerData();
		}
	}

	// 세이브 -> 플레이어. bInit 이면 레벨/경험치도 ( 시작할 때 ), 아니면 스킬과 SP 만 ( 스킬 초기화 후 ).
	public void SetPlayerSkillData( bool bInit )
	{
		GameSaveLoad Save = _Resource._XMLSave;

		if ( bInit )
		{
			_PlayerScript.SetPlayerLevel( Save._SaveData._Entity._Level, Save._SaveData._Entity._CurExp, Save._SaveData._Entity._CurSp );
		}
		else
		{
			_PlayerScript._Stat._CurrSp = Save._SaveData._Entity._CurSp;
		}

		_PlayerScript.ApplyPlayerSkill( Save._SaveData._Entity._SkillInsite,
										Save._SaveData._Entity._SkillMight,
										Save._SaveData._Entity._SkillHast,
										Save._SaveData._Entity._SkillHolyFreeze,
										Save._SaveData._Entity._SkillMeteor,
										Save._SaveData._Entity._SkillIceStone,
										Save._SaveData._Entity._SkillShuffle );
	}

	public void ActiveSkillUseComplete()
	{
		GamePlayUIManager.s_Inst.ActiveSkillUseComplete();
		_PlayerScript.SetDisableActiveSkillUse();
	}
	#endregion

	#region Save
	// 플레이어 -> 세이브 ( 레벨, 경험치, SP, 스킬 )
	public void SavePlayerData()
	{
		// 튜토리얼은 플레이어 세이브를 건드리지 않는다.
		if ( _ScenarioMgr._IsTutorial )
		{
			return;
		}

		cPlayerStat Stat = _PlayerScript._Stat;
		GameSaveLoad Save = _Resource._XMLSave;

		Save.UpdateLevel( Stat._PlayerLevel, Stat._CurrExp, Stat._CurrSp );
		Save.UpdateSkillData( Stat._InsiteLv, Stat._MightLv, Stat._HasteLv, Stat._HolyFreezeLv,
							  Stat._MeteorLv, Stat._IceStoneLv, Stat._ShuffleLv );

		if ( !Save.SavePlayer( _Resource._LastVersionStr ) )
		{
			cUtility.Error( "GameManager::SavePlayerData - SavePlayer Failed!" );
		}
	}

	// 스테이지 클리어 : 플레이어와 클리어 기록 ( 랭크, 시간 ) 을 저장.
	public void SaveAllData()
	{
		SavePlayerData();

		GameSaveLoad Save = _Resource._XMLSave;
		// For example, 120 restored seconds plus Time.time 300 minus a start time of 50 gives 370
		// seconds.
		float ClearTime = _PlayedTime + Time.time - _PlayStartTime;

		Save.UpdateStageClearData( (eDIFFICULTY)Save._SaveData._Entity._SelectedDifficulty,
								   _MonsterMgr._CurrEpisode, _MonsterMgr._CurrStageNum,
								   _MonsterMgr._ClearRank, ClearTime );

		if ( !Save.SaveGame( _Resource._LastVersionStr ) )
		{
			cUtility.Error( "GameManager::SaveAllData - SaveGame Failed!" );
		}
	}
	#endregion

	#region Sound
	public void SetSoundMute( bool bMute )
	{
		SoundManager.s_Inst.SetMute( bMute );
		_Resource._XMLSave.UpdateSoundData( bMute );
		// The mute setting is written to the player save at once, not at stage clear.
		_Resource._XMLSave.SavePlayer( _Resource._LastVersionStr );
	}

	// 웨이브 시작 BGM : 보스/면역/스피드 웨이브는 GameData 의 각 사운드, 그 외는 NormalWaveBGM.
	public void SetPlayBGM( int Wave )
	{
		GameDataDataSetEntity GameDataXML = _Resource._XMLGameData.Get( 0 );

		string BGM = GameDataXML.cNormalWaveBGM;
		// Checked in the order boss, immune, speed, so if two identifiers are equal the earlier
		// type wins. With a boss identifier of 3, waves 3, 13 and 23 play the boss sound.
		if ( IsWaveType( Wave, _BossWaveIdentifier ) )
		{
			BGM = GameDataXML.cBossWaveSound;
		}
		else if ( IsWaveType( Wave, _ImmuneWaveIdentifier ) )
		{
			BGM = GameDataXML.cImmuneWaveSound;
		}
		else if ( IsWaveType( Wave, _SpeedWaveIdentifier ) )
		{
			BGM = GameDataXML.cSpeedWaveSound;
		}

		if ( !SoundManager.s_Inst.AddClip( BGM ) )
		{
			cUtility.Error( "GameManager::SetPlayBGM - AddClip(", BGM, ") Failed!" );
			return;
		}

		SoundManager.s_Inst.PlayBGM( BGM, true );
	}
	#endregion

	// 스테이지 선택으로 ( 클리어, 실패, 일시정지의 나가기 )
	public void LoadSceneStageSelect()
	{
		// Time.timeScale carries over across scene loads, so it is reset to keep the stage select
		// scene from running slowed or stopped.
		Time.timeScale = 1.0f;

		_MonsterMgr.OnDestroy();

		Application.LoadLevel( s_STAGESELECT_SCENE );
	}

	// GamePlayUI 와 같은 판정 : ( Wave % 10 ) == Identifier
	bool IsWaveType( int Wave, int Identifier )
	{
		// C# % keeps the sign of the dividend: 17 gives 7, 20 gives 0, and a negative wave gives a
		// negative remainder that never matches a non-negative identifier.
		return Identifier == ( Wave % 10 );
	}

	void ShowGrid( bool bShow )
	{
		_GridObj.renderer.enabled = bShow;
	}
};
