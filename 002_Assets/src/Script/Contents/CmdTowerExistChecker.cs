/*
 * Scenario checker that waits until a tower of a given type and minimum level stands at a given
 * X/Z spot, while forcing the player's building to match. The first Run snapshots every placed
 * tower and the player's MP. Input for place mode or the tower manager runs on every call, but the
 * check itself runs at most every 0.1 s of real time. If towers disappear, they are rebuilt and
 * upgraded from the snapshot. If an extra tower appears while the spot is empty, it is sold. In
 * both cases MP goes back to the snapshot value. On success the player is set to Idle and the
 * range display is hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Globalization;

public class CmdTowerExistChecker : BaseCommand
{
    /// <summary>
    /// A snapshot of one placed tower, enough to place it again and upgrade it back to its level.
    /// </summary>
    public class TowerInfo
    {
        public Vector3  Pos;
        public int      Lv;
        public int      ID;
        public eTowerType Ty;
    }

    public static float s_TOWERCHECK_INTERVAL = 0.1f;

    /// <summary>
    /// Data codes 0 to 3 map to Ice, Fire, Electronic and Wind.
    /// </summary>
    public int              _TowerType;
    public int              _TowerLv;
    public Vector3          _Pos;

    public TowerManager     _TowerMgr;
    public float            _NextCheckInterval;
    public Player           _PlayerScript;
    public int              _LastPlayerMP;
    public bool             _IsCheckStarted;

    /// <summary>
    /// Snapshot of towers keyed by tower ID. Entries are re-keyed after a rebuild.
    /// </summary>
    public Dictionary<int, TowerInfo> _mapLastTowers = new Dictionary<int, TowerInfo>();

    public CmdTowerExistChecker() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.TowerExist;

        _Index = Index;

        _TowerType = (int)double.Parse( ArrStr[0] );
        _TowerLv   = (int)double.Parse( ArrStr[1] );
        _Pos.x     = (float)double.Parse( ArrStr[2], CultureInfo.InvariantCulture );
        // Only X and Z are read. Y is copied from each candidate tower during the check.
        _Pos.z     = (float)double.Parse( ArrStr[3], CultureInfo.InvariantCulture );

        _PlayerScript = GameManager.s_Inst._PlayerScript;
        _TowerMgr = GameManager.s_Inst._TowerMgr;

        return true;
    }

    public override bool Run()
    {
        // The snapshot is taken only once, so towers built later count as new.
        if ( !_IsCheckStarted )
        {
            // 백업!! 새로운 타워가 쌓이면 새로 생성한것으로 간주하여 다시 건설해준다.
            foreach( KeyValuePair<int, TowerAI> pair in _TowerMgr._mapPlacedTower )
            {
                TowerInfo info = new TowerInfo();
                info.Pos = pair.Value._Trans.position;
                info.Ty  = pair.Value._Base._RTTI;
                info.Lv  = pair.Value._Base._Stat._Level;
                info.ID  = pair.Value._TowerID;
                _mapLastTowers.Add( info.ID, info );
            }
            // 마나를 보호한다.
            _LastPlayerMP = _PlayerScript._Stat._CurrMp;

            _IsCheckStarted = true;
        }

        // Place 모드라도 업데이트를 해준다...
        if ( _PlayerScript._Stat._eState == ePlayerState.PlaceMode ||
             _PlayerScript._Stat._eState == ePlayerState.PlaceModePicked )
        {
            _PlayerScript.PlaceModeInputUpdate();
            _PlayerScript.Update( false );
        }
        else if ( null != _TowerMgr && !GamePlayUIManager.s_Inst._TowerUpgradeScr.IsOpen )
        {
            _TowerMgr.InputUpdate();
        }

        // Input above still runs every call. Only the existence check is throttled.
        if ( !CheckInterval() )
        {
            return false;
        }

        if(null == _TowerMgr)
        {
            _TowerMgr = GameManager.s_Inst._TowerMgr;
        }

        eTowerType eTy = eTowerType.Error;
        switch( _TowerType )
        {
            case 0:
                eTy = eTowerType.Ice;
                break;
            case 1:
                eTy = eTowerType.Fire;
                break;
            case 2:
                eTy = eTowerType.Electronic;
                break;
            case 3:
                eTy = eTowerType.Wind;
                break;
            default:
                cUtility.Error("CmdTowerExistChecker::Run() Unknown TowerTypeVal - ", _TowerType.ToString());
                // An unknown code logs an error and returns true, which ends the checker.
                return true;
        }

        return CheckTowerExist( eTy );

    }

    public override bool CheckStart()
    {
        return false;
    }

    /// <summary>
    /// _NextCheckInterval starts at 0, so the first call passes. After that, a call passes only
    /// when more than 0.1 s of real time has gone by.
    /// </summary>
    private bool CheckInterval()
    {
        if ( _NextCheckInterval < Time.realtimeSinceStartup )
        {
            _NextCheckInterval = Time.realtimeSinceStartup + s_TOWERCHECK_INTERVAL;
            return true;
        }
        return false;
    }

    private bool CheckTowerExist(eTowerType eTy)
    {
        bool bExistTower = false;

        foreach( var pair in _TowerMgr._mapPlacedTower )
        {
            TowerAI ai = pair.Value;
            if ( eTy == ai._Base._RTTI )
            {
                // 거리 체크를 한다
                _Pos.y = ai._Trans.position.y;
                 
                // A tower counts as being at the spot within 0.1 units. A target of (3, 5) with a
                // tower at (3.05, 5) gives 0.05, which passes.
                float fMaxDist = 0.1f;
                Vector3 vDiff = ai._Trans.position - _Pos;
                if ( fMaxDist > vDiff.magnitude )
                {
                    // 조건 타워의 레벨이 지정된 레벨보다 높은지 체크
                    if ( ai._Base._Stat._Level >= _TowerLv )
                    {
                        // 플레이어의 상태를 Idle로 바꾼다.
                        _PlayerScript._Stat._eState = ePlayerState.Idle;
                        _PlayerScript._Ani.Play( _PlayerScript._Stat._PlayerIdle.name );

                        // 타워 범위 표시도 꺼줌
                        GameManager.s_Inst._TowerMgr.HideTowerRange();

                        return true;
                    }
                    else
                    {
                        // The right type is on the spot but its level is too low. This only stops
                        // the sell branch below from removing towers.
                        bExistTower = true;
                    }
                }
            }
        }

        // 이전 프레임보다 타워가 줄어든 경우
        if ( _mapLastTowers.Count > _TowerMgr._mapPlacedTower.Count )
        {
            Dictionary<int, TowerInfo> mapRebuilt = new Dictionary<int, TowerInfo>();
            foreach( var pair in _mapLastTowers )
            {
                TowerInfo info = pair.Value;
                TowerAI aiTemp;
                // 이전 프레임에 있던 타워중에 현재 프레임에서 찾을수 없다면, 사라진 상태이다.
                if( !_TowerMgr._mapPlacedTower.TryGetValue( info.ID, out aiTemp ) )
                {
                    // 다시 건설을 합시다..
                    _TowerMgr.PlaceTower( info.Ty, info.Pos );
                    // The new tower's ID is taken as the manager's _TowerID minus one after
                    // placing.
                    info.ID = _TowerMgr._TowerID - 1;
                    mapRebuilt.Add( pair.Key, info );

                    // 건설후 업그레이드
                    for ( int i = 1; i < info.Lv; ++i )
                    {
                        _TowerMgr.UpgradeTower( info.ID, out aiTemp );
                    }
                    // 마나도 풀어주세요
                    _PlayerScript._Stat._CurrMp = _LastPlayerMP;
                }
            }
            // Re-keying happens after the loop because a Dictionary cannot be changed while it is
            // being enumerated.
            foreach( var pair in mapRebuilt )
            {
                TowerInfo info = pair.Value;
                _mapLastTowers.Remove( pair.Key );
                _mapLastTowers.Add( info.ID, info );
            }
        }
        else if ( !bExistTower && _mapLastTowers.Count != _TowerMgr._mapPlacedTower.Count )  // 늘어났고, 조건 타워가 없는 상태라면
        {
            foreach( var pair in _TowerMgr._mapPlacedTower )
            {
                TowerAI ai = pair.Value;
                TowerInfo infoTemp;
                // 이전 프레임에 있지 않았던 타워인 경우
                if ( !_mapLastTowers.TryGetValue( ai._TowerID, out infoTemp ) )
                {
                    // 판다
                    _TowerMgr.SellTower( ai._TowerID );
                    _PlayerScript._Stat._CurrMp = _LastPlayerMP; 

                    // At most one new tower is sold per check. Others go on later checks, 0.1 s or
                    // more apart.
                    return false;
                }
            }
        }

        return false;
    }
}
