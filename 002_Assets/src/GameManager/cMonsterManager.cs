/*
 * Runs the monster side of a defence stage. Initialize reads the gate HP for the current episode,
 * stage and difficulty. It then preloads monster prefabs and effects, collects waypoint paths from
 * the scene, builds the wave list and starts a first-wave countdown. Update drives a state machine
 * from WaitStart through RuningWave, WaitNext and WaveEnded to EndGame, handing each running wave
 * to its MonsterWave. Live monsters sit in _Monsters under IDs from GenerateID and leave through
 * RemoveMonster or MonsterReachedDestinationNotify, the latter also lowering gate HP. InputUpdate
 * lets a touch select one monster and marks it with an effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterManager
{
    public static string s_FREEZE_EFFECT_NAME = "Effect/Frezze";
    public static string s_HPBAR_NAME = "Effect/HpBar";
    /// <summary>
    /// Base name of the scene waypoint objects: InitPathData appends the path index, so path 0 is
    /// looked up as this name plus "0", falling back to the bare name.
    /// </summary>
    public static string s_WAYPOINT_NAME = "WayPoint";
    /// <summary>
    /// Added to Time.time in Initialize; ForceStartGame can end this wait early.
    /// </summary>
    public static float s_FIRSTWAVE_WAIT = 40.0f;                // 최초 대기시간
    public static float s_NEXTWAVE_WAIT = 15.0f;                 // 웨이브 간 대기시간
    public static string s_APPOINT_MONSTEREFFECT = "Effect/AppointEffect";

    /// <summary>
    /// Keyed by IDs from GenerateID. Entries stay here after a monster dies until RemoveMonster is
    /// called, and CheckGameEnd waits for this dictionary to be empty.
    /// </summary>
    public Dictionary<int, MonsterAI> _Monsters = new Dictionary<int, MonsterAI>();     // 몹 정보
    /// <summary>
    /// Bit mask built in Initialize from the "Monster" layer and used only by the touch raycast in
    /// InputUpdate.
    /// </summary>
    public LayerMask _MonsterLayer;
    public GameManager _GameMgr;
    public MonsterCache _MonsterCache;
    public MonsterList _MonsterTmpl;
    public List<cWayPointData> _WayPoints = new List<cWayPointData>();        // 진행경로
    public List<MonsterWave> _Waves = new List<MonsterWave>();        // 몹 출몰 정보
    public eDIFFICULTY _CurrDifficulty;
    public int _CurrEpisode;
    public int _CurrStageNum;
    /// <summary>
    /// Monster chosen by touch; cleared when that monster leaves _Monsters.
    /// </summary>
    public MonsterAI _AppointTarget;
    /// <summary>
    /// Marker created once on the first selection, then re-parented to each new target; destroyed
    /// together with the target's removal.
    /// </summary>
    public GameObject _AppointEffect;

    /// <summary>
    /// Starts at 0 and only grows, so IDs are not reused within one manager.
    /// </summary>
    int _CurrentIdx = 0;                  // MonsterAI 식별 번호
    /// <summary>
    /// Absolute Time.time value; WaitStart and WaitNext both compare against it.
    /// </summary>
    public float _NextWaveStartTime = 0.0f;      // 다음 웨이브 시작 시간
    /// <summary>
    /// Index into _Waves; when it reaches _Waves.Count every wave has run and the state becomes
    /// WaveEnded.
    /// </summary>
    public int _CurrentWave = 0;                 // 몇 번째 웨이브 
    /// <summary>
    /// Raised by OnDeadMonster; _PassMobCount is raised when a monster reaches its destination.
    /// Both go to the clear screen.
    /// </summary>
    public int _DeadMobCount;
    public int _PassMobCount;

    /// <summary>
    /// Maximum comes from the stage table; current HP is lowered by each passing monster's _Atk and
    /// raised by LifeUp, and at 0 or below the game is lost.
    /// </summary>
    public int _MaxDefenceHP;
    public int _CurrDefenceHP;

    public int _ClearRank;

    public eGameStatus _eGameState;                 // 게임 상태
    /// <summary>
    /// Set only at the very end of a successful Initialize.
    /// </summary>
    public  bool _IsInited;
    #region Monster
    public bool Initialize( GameManager GameMgr, int Episode, int StageNum, int PathCnt, int DestCnt )
    {
        _GameMgr = GameMgr;

        // Same saved difficulty that InitWaveData reads again to pick the wave table.
        _CurrDifficulty = (eDIFFICULTY)( GameMgr._Resource._XMLSave._SaveData._Entity._SelectedDifficulty );
        ResourceData RscData = GameManager.s_Inst._Resource;
        cUtility.Assert( null != RscData );

        _CurrEpisode = Episode;
        _CurrStageNum = StageNum;

        _MonsterTmpl = RscData._XMLMonsterList;
        cUtility.Assert( null != _MonsterTmpl );

        // Linear scan of the stage table; numbers are stored as strings, parsed as doubles and
        // truncated, so "3.0" becomes 3. The first matching row wins; if none matches, both HP
        // fields keep their previous values.
        int Size = GameManager.s_Inst._Resource._XMLStageList.GetSize();
        for ( int i = 0; i < Size; ++i )
        {
            StageListDataSetEntity EachStageData = GameManager.s_Inst._Resource._XMLStageList.Get( i );
            int iStage = (int)( System.Double.Parse( EachStageData.cStage ) );
            int iEpisode = (int)( System.Double.Parse( EachStageData.cEpisode ) );
            if ( iStage == StageNum
                && iEpisode == Episode )
            {
                switch ( _CurrDifficulty )
                {
                    case eDIFFICULTY.Normal:
                        _MaxDefenceHP = (int)( System.Double.Parse( EachStageData.cNormalGateHP ) ); 
                        break;
                    case eDIFFICULTY.Hard:
                        _MaxDefenceHP = (int)( System.Double.Parse( EachStageData.cHardGateHP ) ); ;
                        break;
                    case eDIFFICULTY.Hell:
                        _MaxDefenceHP = (int)( System.Double.Parse( EachStageData.cHellGateHP ) ); ;
                        break;
                }

                _CurrDefenceHP = _MaxDefenceHP;
                break;
            }
        }       

        // Converts the layer index into a one-bit mask, e.g. layer 8 gives 1 << 8 = 256.
        _MonsterLayer = 1 << LayerMask.NameToLayer("Monster");

        //MonsterAI 테이블 읽기
        if ( !InitMonsterCache() )
        {
            cUtility.Error( "MonsterManager:Initialize - InitMonsterCache() Failed" );
            return false;
        }

        //경로 초기화
        if ( !InitPathData( PathCnt, DestCnt ) )
        {
            cUtility.Error( "MonsterManager:Initialize - InitPathData(PathCnt:", PathCnt.ToString(), ", DestCnt", DestCnt.ToString(), " )Failed!");
            return false;
        }

        //몹 출몰 정보 등록
        if ( !InitWaveData( _CurrEpisode, _CurrStageNum ) )
        {
            cUtility.Error( "MonsterManager:Initialize - InitWaveData( Stage: ", _CurrEpisode.ToString(), " - ", _CurrStageNum.ToString(), " )Failed!" );
            return false;
        }

        // E.g. Time.time 12 gives a first wave at 52 seconds unless ForceStartGame runs first.
        _NextWaveStartTime = Time.time + s_FIRSTWAVE_WAIT;
        _eGameState = eGameStatus.WaitStart;
        _CurrentWave = 0;
        _DeadMobCount = 0;
        _PassMobCount = 0;

        // Registers effect templates so later GetClonedEffect calls can find them; a failure here
        // returns false but leaves the cache, waypoints and waves already built.
        if ( !_GameMgr._EffectMgr.AddInstance( s_HPBAR_NAME ) )
        {
            cUtility.Error( "MonsterManager:Initialize - EffectMgr.AddInstance(", s_HPBAR_NAME, ") Failed!" );
            return false;
        }

        if( !_GameMgr._EffectMgr.AddInstance( s_FREEZE_EFFECT_NAME ) )
        {
            cUtility.Error( "MonsterManager:Initialize - EffectMgr.AddInstance(", s_FREEZE_EFFECT_NAME, ") Failed!" );
            return false;
        }

        if( !_GameMgr._EffectMgr.AddInstance( s_APPOINT_MONSTEREFFECT ) )
        {
            cUtility.Error( "MonsterManager:Initialize - EffectMgr.AddInstance(", s_APPOINT_MONSTEREFFECT, ") Failed!" );
            return false;
        }

        _IsInited = true;
        return true;
    }

    /// <summary>
    /// Returns false only when a touch selects a live monster; returns true for no touch, a held or
    /// moving finger, or a touch that hits nothing selectable.
    /// </summary>
    public bool InputUpdate()
    {

        int TouchCnt = cUtility.GetTouchCnt();

        if ( 0 >= TouchCnt )
        {
            return true;
        }

        // Only the first touch is checked; Began, Ended and Canceled phases go on to the raycast.
        TouchPhase eTouchPhase = cUtility.GetTouchPhase( 0 );
        if ( TouchPhase.Stationary == eTouchPhase ||
            TouchPhase.Moved == eTouchPhase )
        {
            return true;
        }

        Ray TouchRay = Camera.mainCamera.ScreenPointToRay( cUtility.GetTouchPos( 0 ) );

        // Casts up to 100 units against the monster layer only; RaycastAll does not sort by
        // distance, so the first non-dead entry in the array is selected.
        RaycastHit[] Hits = Physics.RaycastAll( TouchRay, 100.0f, _MonsterLayer );

        for ( int idx = 0; idx < Hits.Length; ++idx )
        {
            MonsterAI Mob = Hits[idx].transform.gameObject.GetComponent<MonsterAI>();

            if ( eMonsterState.Deaded == Mob._eState )
            {
                continue;
            }

            _AppointTarget = Mob;
            // The marker is cloned once and reused for later selections instead of cloning per
            // touch.
            if ( null == _AppointEffect )
            {
                if ( !GameManager.s_Inst._EffectMgr.GetClonedEffect( s_APPOINT_MONSTEREFFECT, out _AppointEffect ) )
                {
                    cUtility.Assert( false );
                }

            }

            GamePlayUIManager.s_Inst._MonsterInfoScr.SetMonsterInfomation( _AppointTarget );

            // Parenting at local zero puts the marker at the target's pivot so it follows the
            // monster as it moves.
            _AppointEffect.transform.parent = _AppointTarget._Trans;
            _AppointEffect.transform.localPosition = Vector3.zero;

            return false;
        }

        return true;
    }
    public void Update()
    {

        // Failure is checked every frame before the switch, so gate HP reaching 0 ends the game
        // even during waits or after the last wave.
        if ( eGameStatus.EndGame != _eGameState )
        {
            CheckGameFailed();
        }

        switch ( _eGameState )
        {
            case eGameStatus.WaitInit:
                break;

            case eGameStatus.WaitStart:
            case eGameStatus.WaitNext:

                // Both wait states share one timer; on expiry the BGM is picked by wave index and
                // a garbage collection is forced at this transition.
                if ( Time.time > _NextWaveStartTime )
                {
                    _eGameState = eGameStatus.RuningWave;
                    GameManager.s_Inst.SetPlayBGM( _CurrentWave );

                    System.GC.Collect();
                }
                break;

            case eGameStatus.RuningWave:
                // _CurrentWave is below _Waves.Count here, because OnChangeNextWave switches to
                // WaveEnded as soon as it reaches the count.
                _Waves[ _CurrentWave ].Update();

                break;

            case eGameStatus.WaveEnded:

                // The stage clears only once every monster of the last wave has been removed from
                // _Monsters.
                CheckGameEnd();
                break;


            case eGameStatus.EndGame:
                break;
        }
    }  // end of Update()
    public void OnDestroy()
    {
        // Empties the cache and the dictionary; the marker effect is the only object destroyed
        // here.
        _MonsterCache.Clear();
        _Monsters.Clear();

        _AppointTarget = null;
        if( null != _AppointEffect )
        {
            UnityEngine.Object.Destroy( _AppointEffect );
            _AppointEffect = null;
        }
    }
    public void DebugGUI()
    {
    }
    #endregion

    /// <summary>
    /// Skips the remaining wait between waves; returns false and changes nothing in any other
    /// state. Unlike the timed start in Update, no collection is forced.
    /// </summary>
    public bool ForceStartGame()
    {
        if ( _eGameState == eGameStatus.WaitNext
             || _eGameState == eGameStatus.WaitStart )
        {
            _eGameState = eGameStatus.RuningWave;
            GameManager.s_Inst.SetPlayBGM( _CurrentWave );
            return true;
        }


        return false;

    }

    #region InitializeScripts

    /// <summary>
    /// Fills a new cache with one entry per monster template so spawning later only clones. A
    /// prefab failure clears the cache and fails the whole step; an effect failure is only logged
    /// and that monster keeps going without its effect.
    /// </summary>
    bool InitMonsterCache()
    {
        _MonsterCache = new MonsterCache();

        for ( int i = 0; i < _MonsterTmpl.GetSize(); ++i )
        {
            string monster = _MonsterTmpl.GetNameE( i );

            // init 단계에서 몬스터 캐싱, 게임 시작 시 몹마다 렉 걸리는 현상 해결
            if ( !_MonsterCache.InitialAddMonster( monster, _MonsterTmpl.GetPrefab( i ) ) )
            {
                cUtility.Error( "MonsterManager:InitializeScripts _MonsterCache.InitialAddMonster(",monster,", ", _MonsterTmpl.GetPrefab(i), ") Failed" );
                _MonsterCache.Clear();
                return false;
            }

            // The effect column is optional; empty entries register nothing.
            if ( !cUtility.IsEmptyXMLString( _MonsterTmpl.GetEffect( i ) ) )
            {
                if ( !GameManager.s_Inst._EffectMgr.AddInstance( _MonsterTmpl.GetEffect( i ) ) )
                {
                    cUtility.Error( "MonsterManager:InitializeScripts EffectMgr.AddInstance Failed!! Mob - ", monster , ", ", _MonsterTmpl.GetPrefab( i ) );
                    continue;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Dispatches on the saved difficulty to the matching wave table; any other value makes
    /// initialization fail.
    /// </summary>
    bool InitWaveData( int Episode, int Stage )
    {
        int Difficulty = GameManager.s_Inst._Resource._XMLSave._SaveData._Entity._SelectedDifficulty;

        switch ( (eDIFFICULTY)Difficulty )
        {
            case eDIFFICULTY.Normal:

                return InitNormalWaveData( Episode, Stage );
            case eDIFFICULTY.Hard:
                return InitHardWaveData( Episode, Stage );
            case eDIFFICULTY.Hell:
                return InitHellWaveData( Episode, Stage );
            default:
                return false;
        }
    }

    /// <summary>
    /// Every row matching the episode and stage becomes one wave, in table row order, so row order
    /// is wave order. The parsed wave number is used only in the error message. If no row matches,
    /// it returns true with an empty list.
    /// </summary>
    bool InitNormalWaveData( int Episode, int Stage )
    {
        WaveList WaveListXML = GameManager.s_Inst._Resource._XMLWaveList;
        int Size = WaveListXML.GetSize();
        for ( int i = 0; i < Size; ++i )
        {
            int XMLEpisode = (int)(System.Double.Parse( WaveListXML.GetEpisode( i ) ));
            int XMLStage = (int)(System.Double.Parse( WaveListXML.GetStage( i ) ));
            if ( XMLEpisode == Episode
                && XMLStage == Stage )
            {
                WaveListDataSetEntity MobsetInfo = WaveListXML.Get( i );

                int WaveNum = (int)( System.Double.Parse( MobsetInfo.cWave ) );
                MonsterWave Wave = new MonsterWave();
                if ( !Wave.Initialize( MobsetInfo ) )
                {
                    cUtility.Error( "MonsterManager:InitWaveData - Wave.Initialize(WaveNum:", WaveNum.ToString(), ") Failed!" );
                    // Any failure drops all waves added so far, so _Waves is either complete or
                    // empty.
                    _Waves.Clear();
                    return false;
                }
                _Waves.Add( Wave );

            }
        }
        return true;
    }

    /// <summary>
    /// Same scan as InitNormalWaveData over the Hard table, using InitializeHard; a failure also
    /// clears _Waves.
    /// </summary>
    bool InitHardWaveData( int Episode, int Stage )
    {
        WaveList_Hard WaveListXML = GameManager.s_Inst._Resource._XMLWaveList_Hard;
        int Size = WaveListXML.GetSize();
        for ( int i = 0; i < Size; ++i )
        {
            int XMLEpisode = (int)( System.Double.Parse( WaveListXML.GetEpisode( i ) ) );
            int XMLStage = (int)( System.Double.Parse( WaveListXML.GetStage( i ) ) );
            if ( XMLEpisode == Episode
                && XMLStage == Stage )
            {
                WaveList_HardDataSetEntity MobsetInfo = WaveListXML.Get( i );

                int WaveNum = (int)( System.Double.Parse( MobsetInfo.cWave ) );
                MonsterWave Wave = new MonsterWave();
              
                if ( !Wave.InitializeHard( MobsetInfo ) )
                {
                    cUtility.Error( "MonsterManager:InitWaveData - Wave.Initialize(WaveNum:", WaveNum.ToString(), ") Failed!" );
                    _Waves.Clear();
                    return false;
                }
                _Waves.Add( Wave );

            }
        }

        return true;
    }

    /// <summary>
    /// Same scan over the Hell table, using InitializeHell; a failure also clears _Waves.
    /// </summary>
    bool InitHellWaveData( int Episode, int Stage )
    {
        WaveList_Hell WaveListXML = GameManager.s_Inst._Resource._XMLWaveList_Hell;
        int Size = WaveListXML.GetSize();
        for ( int i = 0; i < Size; ++i )
        {
            int XMLEpisode = (int)( System.Double.Parse( WaveListXML.GetEpisode( i ) ) );
            int XMLStage = (int)( System.Double.Parse( WaveListXML.GetStage( i ) ) );
            if ( XMLEpisode == Episode
                && XMLStage == Stage )
            {
                WaveList_HellDataSetEntity MobsetInfo = WaveListXML.Get( i );

                int WaveNum = (int)( System.Double.Parse( MobsetInfo.cWave ) );
                MonsterWave Wave = new MonsterWave();
                if ( !Wave.InitializeHell( MobsetInfo ) )
                {
                    cUtility.Error( "MonsterManager:InitWaveData - Wave.Initialize(WaveNum:", WaveNum.ToString(), ") Failed!" );
                    _Waves.Clear();
                    return false;
                }
                _Waves.Add( Wave );

            }
        }
        return true;
    }

    /// <summary>
    /// Builds one cWayPointData per path index, in index order, and hides the waypoint renderers.
    /// Any lookup or setup failure clears the list and returns false.
    /// </summary>
    bool InitPathData( int PathCnt, int DestCnt )
    {
        cUtility.Assert( 0 < PathCnt );

        for ( int i = 0; i < PathCnt; ++i )
        {
            string WayPointName = s_WAYPOINT_NAME + i;
            GameObject WayPoint = GameObject.Find( WayPointName );

            //WayPoint0가 없으면 Waypoint를 찾아본다.
            if ( null == WayPoint )
            {
                string WayPointName2 = s_WAYPOINT_NAME;
                WayPoint = GameObject.Find( WayPointName2 );

                if ( null == WayPoint )
                {
                    cUtility.Error( "MonsterManager:InitPathData - GameObject.Find ",WayPointName,", ", WayPointName2, "Failed!" );
                    _WayPoints.Clear();
                    return false;
                }
            }


            cWayPointData WayData = new cWayPointData();
            if ( !WayData.Initialize( WayPoint ) )
            {
                cUtility.Error( "MonsterManager:InitPathData - WayData.Initialize(", WayPoint.name,")Failed!" );
                _WayPoints.Clear();
                return false;
            }
            _WayPoints.Add( WayData );


            //Waypoint 렌더링을 끈다
            RecursiveRenderOff( WayPoint.transform );
        }

        return true;
    }


    #endregion

    //몬스터가 존재하는지 체크
    public bool IsExistMonster( int ID )
    {
        MonsterAI Monster;
        if ( _Monsters.TryGetValue( ID, out Monster ) )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the Running state counts as live; any other state of a monster still in the dictionary
    /// returns false.
    /// </summary>
    public bool IsLiveMonster( int ID )
    {
        MonsterAI Monster;
        if ( _Monsters.TryGetValue( ID, out Monster )
             && eMonsterState.Running == Monster._eState )
        {

            return true;
        }

        return false;
    }

    /// <summary>
    /// Always returns a new list, possibly empty. Distance is measured on the ground plane with y
    /// zeroed and must be strictly less than Range; e.g. an offset of (3, 5, 4) gives 5 and is
    /// excluded when Range is 5.
    /// </summary>
    public void GetMonstersByRange( Vector3 Pos, float Range, out List<MonsterAI> retMobs )
    {
        retMobs = new List<MonsterAI>();

        foreach ( KeyValuePair<int, MonsterAI> Pair in _Monsters )
        {
            MonsterAI Mob = Pair.Value;
            Vector3 distance = Mob._Trans.position - Pos;
            distance.y = 0;
            if ( Mob._eState == eMonsterState.Deaded )
            {
                continue;
            }

            if ( distance.magnitude < Range )
            {
                retMobs.Add( Mob );
            }

        }
    }


    /// <summary>
    /// E.g. with 3 waves, finishing index 2 makes it 3, which equals the count, so the state
    /// becomes WaveEnded; otherwise the next wave waits s_NEXTWAVE_WAIT seconds.
    /// </summary>
    public void OnChangeNextWave()
    {
        _CurrentWave += 1;

        if ( _Waves.Count <= _CurrentWave )
        {
            _eGameState = eGameStatus.WaveEnded;
        }
        else
        {
            _NextWaveStartTime = Time.time + s_NEXTWAVE_WAIT;
            _eGameState = eGameStatus.WaitNext;
        }
    }

    /// <summary>
    /// Spawns one monster by name. It looks up the name's XML row, clones the cached prefab,
    /// attaches a fresh MonsterAI on the path the wave currently uses, and registers it under a new
    /// ID. Returns false without registering if any step fails.
    /// </summary>
    public bool CreateMonster( MonsterWave Wave, int MobSet, string MobName )
    {
        MonsterListDataSetEntity XMLData;
        if ( !GetMonsterXMLDataByName( MobName, out XMLData ) )
        {
            cUtility.Error( "MonsterManager:CreateMonster - GetMonsterXMLDataByName 실패!! ", MobName );
            return false;
        }

        GameObject obj = _MonsterCache.CloneObject( MobName );
        if ( null == obj )
        {
            return false;
        }

        obj.AddComponent( typeof( MonsterAI ) );
        MonsterAI ai = obj.GetComponent<MonsterAI>();
        cUtility.Assert( ai );

        // The ID is consumed even when initialization fails, so IDs may have gaps.
        int ID = GenerateID();
        if ( !ai.Initialize( ID, MobSet, _WayPoints[Wave._CurrentWayIndex], Wave, XMLData ) )
        {
            cUtility.Error( "MonsterManager:CreateMonster - ai.Initialize(Wave) Failed!! " );
            GameObject.Destroy( obj );
            return false;
        }


        _Monsters.Add( ID, ai );
        return true;
    }
    public void LifeUp()
    {
        // Adds a flat 10000 with no cap, so current HP may exceed _MaxDefenceHP.
        _CurrDefenceHP += 10000;
    }
    public void MonsterReachedDestinationNotify( int ID, MonsterAI AI )
    {
        // Damage is applied from the passed AI before the lookup, so it counts even if the ID is
        // not in the dictionary.
        _CurrDefenceHP -= AI._Atk;

        MonsterAI Monster = null;

        if ( _Monsters.TryGetValue( ID, out Monster ) )
        {
            GameObject.Destroy( Monster.gameObject );
            _PassMobCount++;
        
           _Monsters.Remove( ID );

            if ( null != _AppointTarget
                && ID == _AppointTarget._ID )
            {
                _AppointTarget = null;

                if ( null != _AppointEffect )
                {
                    UnityEngine.Object.Destroy( _AppointEffect );
                    _AppointEffect = null;
                }
            }
        }
        else
        {
            cUtility.Error( "MonsterManager:MonsterReachedDestinationNotify - ID:", ID.ToString(), "Monster Find Failed!" );
        }
    }

    /// <summary>
    /// Only counts the death; the monster stays in _Monsters until RemoveMonster, and the stage
    /// cannot clear before that.
    /// </summary>
    public void OnDeadMonster( int DeadMobID )
    {
        _DeadMobCount++;
    }

    /// <summary>
    /// Destroys the monster's object, drops its entry and removes the selection marker if it was
    /// the selected target; an unknown ID is only logged.
    /// </summary>
    public void RemoveMonster( int ID )
    {
        MonsterAI Monster = null;

        if ( _Monsters.TryGetValue( ID, out Monster ) )
        {
            GameObject.Destroy( Monster.gameObject );

            _Monsters.Remove( ID );

            if ( null != _AppointTarget
                && ID == _AppointTarget._ID )
            {
                _AppointTarget = null;

                if ( null != _AppointEffect )
                {
                    UnityEngine.Object.Destroy( _AppointEffect );
                    _AppointEffect = null;
                }
            }
        }
        else
        {
            cUtility.Error( "MonsterManager:RemoveMonster - ID:", ID.ToString(), "Monster Find Failed!" );
        }
    }

    /// <summary>
    /// Counts entries not in the Deaded state, unlike _Monsters.Count, which also includes dead
    /// monsters not yet removed.
    /// </summary>
    public int GetMonsterLiveCount()
    {
        int remainMonsterCount = 0;
        foreach ( KeyValuePair<int, MonsterAI> Pair in _Monsters )
        {
            if ( Pair.Value._eState != eMonsterState.Deaded )
            {
                remainMonsterCount++;
            }
        }
        return remainMonsterCount;
    }

    void CheckGameEnd()
    {
        if ( 0 >= _Monsters.Count )
        {
            _eGameState = eGameStatus.EndGame;

            // Reports the result to the UI and then saves all data, once, since the state becomes
            // EndGame first.
            GamePlayUIManager.s_Inst.OnGameClearNFY( _MaxDefenceHP, _CurrDefenceHP, _DeadMobCount, _PassMobCount );
          
            _GameMgr.SaveAllData();
        }
    }
    

    //방어 HP가 0이하 = 게임실패
    void CheckGameFailed()
    {
        // Fires once: Update stops calling this after the state becomes EndGame.
        if ( 0 >= _CurrDefenceHP )
        {
            GamePlayUIManager.s_Inst.OnGameFailedNFY();
            _eGameState = eGameStatus.EndGame;
        }
    }


    /// <summary>
    /// Returns the first row whose cNameE equals the name exactly; on a miss retData stays null and
    /// the result is false.
    /// </summary>
    public bool GetMonsterXMLDataByName( string NameE, out MonsterListDataSetEntity retData )
    {
        retData = null;
        foreach ( MonsterListDataSetEntity Data in _MonsterTmpl._Data.Data )
        {
            if ( Data.cNameE == NameE )
            {
                retData = Data;
                return true;
            }
        }
        return false;
    }

    public int GenerateID()
    {
        // Post-increment: the first call returns 0, the next returns 1.
        return _CurrentIdx++;
    }

    /// <summary>
    /// Disables renderers on a waypoint and all descendants, except objects named "Start" or
    /// "Dest", which stay visible together with their whole subtree.
    /// </summary>
    void RecursiveRenderOff( Transform Obj )
    {
        if ( "Start" == Obj.name
            || "Dest" == Obj.name )
        {
            return;
        }

        if ( null != Obj.renderer )
        {
            Obj.renderer.enabled = false;
        }


        foreach ( Transform Child in Obj )
        {
            RecursiveRenderOff( Child );
        }
    }

};
