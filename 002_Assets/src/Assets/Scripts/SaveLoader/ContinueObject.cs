/*
 * Snapshots a running stage and rebuilds it later. CreateGameSaveData copies the state from the
 * monster, tower and player managers into this object's fields. GetStringForWrite flattens those
 * fields into one '|'-separated string, and RestoreFromLoadedString reads the same string back in
 * the same order. After a scene load, Update waits for the monster manager to finish initialising,
 * then applies the fields with CreateGame and destroys itself. Timer values are stored relative to
 * Time.time and rebased on restore, so countdowns resume with the time they had left.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ContinueObject : MonoBehaviour
{
    /// <summary>
    /// Name used to find or create this object. The object must survive the scene load for Update
    /// to restore the game.
    /// </summary>
    public static string s_CONTINUEOBJ_NAME = "ContinueObject";

    public eDIFFICULTY _Difficulty;
    public int _Episode;
    public int _Stage;

    /// <summary>
    /// Wave-progress fields mirror MonsterManager. The three mob-set fields are only captured when
    /// a wave is still running.
    /// </summary>
    public int _WaveNum;
    public int _GateHpRemain;
    public int _MobPassCount;
    public int _CurrMobCount;
    public int _CurrMobSet;
    public int _CurrMobSetCount;
    /// <summary>
    /// Stored as seconds remaining, not absolute times, because Time.time is different in the scene
    /// that restores them.
    /// </summary>
    public float _NextWaveStartTime;
    public eGameStatus _eCurrGameStatus;
    public float _NextMobGenTime;

    public float _PlayTime;

    public Vector3 _PlayerPos;
    public int _SGGain;
    public int _PlayerMP;

    public int _DeadMobCount;

    public List<TowerInfo> _Towers = new List<TowerInfo>();
    public List<MobInfo> _Monsters = new List<MobInfo>();

    /// <summary>
    /// Buffer that SaveData appends to. GetStringForWrite empties it first, so each call builds a
    /// fresh string.
    /// </summary>
    private string _strData = System.String.Empty;
    public bool _IsGameLoaded = false;

    public class TowerInfo
    {
        public Vector3 Pos;
        public int KillCnt;
        public eTowerType Ty;
        public int Lv;
        public int WarpCnt;
    }
    /// <summary>
    /// WayCount equals WayArray.Length when captured. Saving and loading write and read exactly
    /// WayCount points.
    /// </summary>
    public class MobInfo
    {
        public Vector3[] WayArray;
        public Vector3 Pos;
        public int MobSet;
        public int WaveNum;
        public int CurrPath;
        public int WayCount;
        public float CurrHp;
    }

    /// <summary>
    /// Polled every frame. The restore runs only after OnLevelWasLoaded has set _IsGameLoaded and
    /// the monster manager reports it is initialised, because CreateGame writes into that manager's
    /// waves and monster map.
    /// </summary>
    public void Update()
    {
        if (_IsGameLoaded && null != GameManager.s_Inst)
        {
            if( null != GameManager.s_Inst._MonsterMgr )
            {
                if (GameManager.s_Inst._MonsterMgr._IsInited)
                {
                    CreateGame();
                    Destroy(gameObject);
                }
            }
        }
    }

	/// <summary>
	/// The flag can only be set once per object. A second load call is reported and ignored.
	/// </summary>
	public void OnLevelWasLoaded(int level)
    {
		if( _IsGameLoaded )
		{
			cUtility.Error( "Multiful GameScene Load?" );
			return;	
		}
        _IsGameLoaded = true;
    }

    /// <summary>
    /// A save counts as present only when both episode and stage are positive. ClearGameData zeroes
    /// both, so a cleared object reports no data.
    /// </summary>
    public bool IsExistData()
    {
        if (0 >= _Episode || 0 >= _Stage)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Captures the live state. Towers and monsters are appended to the existing lists, so a fresh
    /// or cleared object gives a single snapshot. It always returns true.
    /// </summary>
    public bool CreateGameSaveData()
    {
        GameManager Mgr = GameManager.s_Inst;
        MonsterManager MM = Mgr._MonsterMgr;
        TowerManager TM = Mgr._TowerMgr;
        Player PS = Mgr._PlayerScript;

        _Difficulty = (eDIFFICULTY)GameManager.s_Inst._Resource._XMLSave._SaveData._Entity._SelectedDifficulty;
        _Episode = MM._CurrEpisode;
        _Stage = MM._CurrStageNum;

        _WaveNum = MM._CurrentWave;
        _GateHpRemain = MM._CurrDefenceHP;
        _MobPassCount = MM._PassMobCount;
        // 마지막 웨이브가 다 나오면 ( WaveEnded ) _WaveNum 은 웨이브 수와 같다 : 웨이브 정보는 없다.
        if ( _WaveNum < MM._Waves.Count )
        {
            // The mob-set count is looked up with _CurrMobSet as the index into _MobGenCounts, so
            // that set index must already be valid for the wave.
            _CurrMobCount = MM._Waves[_WaveNum]._CurrCount;
            _CurrMobSet = MM._Waves[_WaveNum]._CurrMobSet;
            _CurrMobSetCount = MM._Waves[_WaveNum]._MobGenCounts[_CurrMobSet];
            // Absolute time becomes time remaining. For example, a spawn due at 105 with Time.time
            // at 100 is stored as 5.
            _NextMobGenTime = MM._Waves[_WaveNum]._NextMobGenTime - Time.time;
        }
        _NextWaveStartTime = MM._NextWaveStartTime - Time.time;
        _eCurrGameStatus = MM._eGameState;
        // Total play time is the time carried over from earlier sessions plus this session's
        // elapsed time. With 300 carried, a start at 50 and Time.time at 170, the total is 420.
        _PlayTime = Mgr._PlayedTime + Time.time - Mgr._PlayStartTime;

        _PlayerPos = PS._Trans.position;
		_SGGain = PS._Stat._CurrSG;
        _PlayerMP = PS._Stat._CurrMp;
        _DeadMobCount = MM._DeadMobCount;

        // 타워 정보 
        foreach (KeyValuePair<int, TowerAI> pair in TM._mapPlacedTower)
        {
            TowerAI Ai = pair.Value;
            TowerInfo Info = new TowerInfo();
            Info.Lv = Ai._Base._Stat._Level;
            Info.KillCnt = Ai._KillCount;
            Info.Pos = Ai._Trans.position;
            Info.Ty = Ai._Base._RTTI;
            Info.WarpCnt = Ai._Base._WarpCount;
            _Towers.Add(Info);
        }

        // 몬스터 정보 
       
        foreach (KeyValuePair<int, MonsterAI> pair in MM._Monsters)
        {
            MonsterAI Ai = pair.Value;
            if ( eMonsterState.Deaded == Ai._eState )   // 죽은 몬스터는 잠시 남아 있을 뿐이다.
                continue;
            MobInfo Info = new MobInfo();
            Info.Pos = Ai._Trans.position;
            Info.WayArray = Ai._Path.WayArray;
            Info.MobSet = Ai._MobSetIndex;
            Info.WaveNum = Ai._WaveNum;
            Info.CurrPath = Ai._CurrPath;
            Info.WayCount = Ai._Path.WayArray.Length;
            Info.CurrHp = Ai._CurHP;
            _Monsters.Add(Info);
        }

        return true;
    }

    /// <summary>
    /// Applies the snapshot to the newly loaded managers. Scalar state goes first, then towers,
    /// then monsters. A tower or monster that fails to rebuild triggers an assert, and the loop
    /// goes on with the rest.
    /// </summary>
    public void CreateGame()
    {
        GameManager Mgr = GameManager.s_Inst;
        MonsterManager MM = Mgr._MonsterMgr;
        Player PS = Mgr._PlayerScript;

        MM._CurrentWave = _WaveNum;
        MM._CurrDefenceHP = _GateHpRemain;
        MM._PassMobCount = _MobPassCount;
        if ( _WaveNum < MM._Waves.Count )
        {
            MM._Waves[_WaveNum]._CurrCount = _CurrMobCount;
            MM._Waves[_WaveNum]._CurrMobSet = _CurrMobSet;
            MM._Waves[_WaveNum]._MobGenCounts[_CurrMobSet] = _CurrMobSetCount;
            // Time remaining is rebased onto the current clock. A stored 5 at Time.time 20 becomes
            // a spawn time of 25.
            MM._Waves[_WaveNum]._NextMobGenTime = _NextMobGenTime + Time.time;
        }
        MM._NextWaveStartTime = _NextWaveStartTime + Time.time;
        MM._eGameState = _eCurrGameStatus;

        // The saved total is added to whatever _PlayedTime already holds, and that sum is carried
        // into the next save's play-time calculation.
        Mgr._PlayedTime += _PlayTime;
        PS._Trans.position = _PlayerPos;
        PS._Stat._CurrSG = _SGGain;
        PS._Stat._CurrMp = _PlayerMP;
        MM._DeadMobCount = _DeadMobCount;

        // 타워 복원. 
        foreach( TowerInfo Info in _Towers )
        {
            if (!ForceTowerCreate(Info))
            {
                cUtility.Assert(false);
            }
        }

        // 몬스터 복원. 
        foreach (MobInfo Info in _Monsters)
        {
            if (!ForceMonsterCreate(Info))
            {
                cUtility.Assert(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds one tower. Info.Lv is 1-based while the stat table index is 0-based, so level 1
    /// reads entry 0. The tower is destroyed if Initialize fails.
    /// </summary>
    public bool ForceTowerCreate(TowerInfo Info)
    {
        TowerManager tm = GameManager.s_Inst._TowerMgr;
        TowerStat Stat = tm.GetTowerStat(Info.Ty, Info.Lv - 1);
        cUtility.Assert(null != Stat);

        GameObject Tower = tm._TowerCache.CloneObject(Stat._ObjName);
        cUtility.Assert(Tower);

        TowerAI AI = Tower.AddComponent(typeof(TowerAI)) as TowerAI;
        bool bRes = AI.Initialize(Stat, Info.Ty, Info.Pos);
        if (!bRes)
        {
            Destroy(Tower);
            return false;
        }
        // If the new ID is above the manager's _TowerID, _TowerID is raised to it, so the
        // manager's counter is never below an ID handed out here.
        int ID = tm.GetNewTowerID();
        if (tm._TowerID < ID)
        {
            tm._TowerID = ID;
        }

        AI._KillCount = Info.KillCnt;
        AI._Base._WarpCount = Info.WarpCnt;
        AI._TowerID = ID;
        tm._mapPlacedTower.Add(ID, AI);

        return true;
    }

    /// <summary>
    /// Rebuilds one monster from its saved wave, mob set, path and HP. WaveNum is treated as
    /// 1-based: WaveNum 1 reads _Waves[0].
    /// </summary>
    public bool ForceMonsterCreate(MobInfo Data )
    {
        MonsterManager MM = GameManager.s_Inst._MonsterMgr;
        MonsterWave Wave = MM._Waves[Data.WaveNum-1];
        string CurrMobName = Wave._Mobs[Data.MobSet].Name;

        MonsterListDataSetEntity MonsterData;
        if (!MM.GetMonsterXMLDataByName(CurrMobName, out MonsterData))
        {
            cUtility.Error("MonsterManager:CreateMonster - GetMonsterXMLDataByName 실패!! ", CurrMobName);
            return false;
        }

        GameObject monster = MM._MonsterCache.CloneObject(CurrMobName);
        if (null == monster)
            return false;

        monster.AddComponent(typeof(MonsterAI));
        MonsterAI ai = monster.GetComponent<MonsterAI>();
        cUtility.Assert(ai);

        // The saved points are copied into a new array, so the restored monster does not share the
        // MobInfo's array.
        cWayPointData WayData = new cWayPointData();
        WayData.WayArray = new Vector3[Data.WayCount];
        for (int i = 0; Data.WayCount > i; ++i)
        {
            WayData.WayArray[i] = Data.WayArray[i];
        }
        WayData.Size = Data.WayCount;

        int iID = MM.GenerateID();
        if (!ai.Initialize(iID, Data.MobSet, WayData, Wave, MonsterData))
        {
            cUtility.Error("MonsterManager:CreateMonster - ai.Initialize(Wave) Failed!! ");
            Destroy(monster);
            return false;
        }

        MM._Monsters.Add(iID, ai);
        // Path index, position and HP are set after Initialize, so they replace the values
        // Initialize set. LookAt turns the monster toward the waypoint it was heading for.
        ai._CurrPath = Data.CurrPath;  
        ai._Trans.position = Data.Pos;
        ai._Trans.LookAt(ai._Path.WayArray[ai._CurrPath]);
        ai._CurHP = Data.CurrHp;

        return true;
    }

    /// <summary>
    /// Only the episode, stage and both lists are reset. That is enough for IsExistData to return
    /// false, while the other fields keep their old values.
    /// </summary>
    public void ClearGameData()
    {
        _Episode = 0;
        _Stage = 0;
        _Towers.Clear();
        _Monsters.Clear();
    }

    /// <summary>
    /// Field order here is the file format. RestoreFromLoadedString and the two Load methods must
    /// read the same fields in the same order. The header is 19 values, followed by the tower block
    /// and then the monster block.
    /// </summary>
    public string GetStringForWrite()
    {
        _strData = System.String.Empty;
        SaveData(((int)_Difficulty).ToString());
        SaveData(_Episode.ToString());
        SaveData( _Stage.ToString());

        SaveData( _WaveNum.ToString());
        SaveData( _GateHpRemain.ToString( ));
        SaveData( _MobPassCount.ToString( ));
        SaveData( _CurrMobCount.ToString( ));
        SaveData( _CurrMobSet.ToString());
        SaveData( _CurrMobSetCount.ToString());
        SaveData( _NextWaveStartTime.ToString());
        SaveData ( ((int)_eCurrGameStatus ).ToString( ));
        SaveData( _NextMobGenTime.ToString( ));

        SaveData( _PlayTime.ToString( ));

        SaveData (_PlayerPos.x.ToString());
		SaveData( _PlayerPos.y.ToString());
		SaveData( _PlayerPos.z.ToString());
		SaveData( _SGGain.ToString());
		SaveData( _PlayerMP.ToString());
        SaveData( _DeadMobCount.ToString( ));

        SaveTowerList();
        SaveMonsterList();

        return _strData;
    }

    /// <summary>
    /// Reads the fields in the order GetStringForWrite writes them. Every value ends with '|', so
    /// Split yields one trailing empty element, which is never read. Each value is parsed through
    /// double, so an integer field saved as "7" reads back as 7.
    /// </summary>
    public void RestoreFromLoadedString(string FileData)
    {
        string[] strArr = FileData.Split(new char[] { '|' });
        int Index = 0;

        _Difficulty = (eDIFFICULTY)(int)double.Parse( strArr[ Index++ ] );
        _Episode = (int)double.Parse(strArr[Index++]);
        _Stage = (int)double.Parse(strArr[Index++]);

        _WaveNum = (int)double.Parse(strArr[Index++]);
        _GateHpRemain = (int)double.Parse(strArr[Index++]);
        _MobPassCount = (int)double.Parse(strArr[Index++]);
        _CurrMobCount = (int)double.Parse(strArr[Index++]);
        _CurrMobSet = (int)double.Parse(strArr[Index++]);
        _CurrMobSetCount = (int)double.Parse(strArr[Index++]);
        _NextWaveStartTime = (float)double.Parse( strArr[Index++] );
        _eCurrGameStatus = (eGameStatus)(int)double.Parse( strArr[Index++] );
        _NextMobGenTime = (float)double.Parse( strArr[Index++] );

        _PlayTime = (float)double.Parse(strArr[Index++]);

        _PlayerPos.x = (float)double.Parse(strArr[Index++]);
        _PlayerPos.y = (float)double.Parse(strArr[Index++]);
        _PlayerPos.z = (float)double.Parse(strArr[Index++]);
		_SGGain = (int)double.Parse(strArr[Index++]);
		_PlayerMP = (int)double.Parse(strArr[Index++]);
        _DeadMobCount = (int)double.Parse(strArr[Index++]);

        // Each loader returns the index just past its block, so the monster block starts exactly
        // where the tower block ended.
        Index = LoadTowerInfos(strArr, Index);
        Index = LoadMonsterInfos(strArr, Index);
    }

    /// <summary>
    /// Appends a value plus its '|' terminator. Values must not contain '|' themselves, or every
    /// later field shifts.
    /// </summary>
    void SaveData(string Data)
    {
        _strData += Data;
        _strData += '|';
    }

    /// <summary>
    /// Writes the count and then seven values per tower, so two towers take 1 + 14 = 15 tokens.
    /// </summary>
    void SaveTowerList()
    {
        SaveData(_Towers.Count.ToString());

        foreach (TowerInfo Info in _Towers)
        {
            SaveData(Info.Lv.ToString());
            SaveData(Info.KillCnt.ToString());
            SaveData(Info.Pos.x.ToString());
            SaveData(Info.Pos.y.ToString());
            SaveData(Info.Pos.z.ToString());
            SaveData(((int)Info.Ty).ToString());
            SaveData(Info.WarpCnt.ToString());
        }
    }

    /// <summary>
    /// Per monster, writes WayCount, then three coordinates for each waypoint, then seven more
    /// values. A monster with four waypoints takes 1 + 12 + 7 = 20 tokens.
    /// </summary>
    void SaveMonsterList()
    {
        SaveData(_Monsters.Count.ToString());

        foreach (MobInfo Info in _Monsters)
        {
            SaveData(Info.WayCount.ToString());
            for (int i = 0; Info.WayCount > i; ++i)
            {
                SaveData(Info.WayArray[i].x.ToString());
                SaveData(Info.WayArray[i].y.ToString());
                SaveData(Info.WayArray[i].z.ToString());
            }

            SaveData(Info.Pos.x.ToString());
            SaveData(Info.Pos.y.ToString());
            SaveData(Info.Pos.z.ToString());
            SaveData(Info.MobSet.ToString());
            SaveData(Info.WaveNum.ToString());
            SaveData(Info.CurrPath.ToString());
            SaveData(Info.CurrHp.ToString());
        }
    }

    /// <summary>
    /// Replaces _Towers with the parsed block. A count of 0 reads only the count token and leaves
    /// the list empty.
    /// </summary>
    public int LoadTowerInfos(string[] strArr, int Index)
    {
        int Size = (int)double.Parse( strArr[ Index++ ] );
        _Towers.Clear();
        for (int i = 0; Size > i; ++i)
        {
            TowerInfo Info = new TowerInfo();
            Info.Lv = (int)double.Parse( strArr[ Index++ ] );
            Info.KillCnt = (int)double.Parse( strArr[ Index++ ] );
            Info.Pos.x = (float)double.Parse( strArr[ Index++ ] );
            Info.Pos.y = (float)double.Parse( strArr[ Index++ ] );
            Info.Pos.z = (float)double.Parse( strArr[ Index++ ] );
            Info.Ty = (eTowerType) (int)double.Parse( strArr[ Index++ ] );
            Info.WarpCnt = (int)double.Parse( strArr[ Index++ ] );
            _Towers.Add(Info);
        }

        return Index;
    }

    /// <summary>
    /// Reads WayCount first, because it sets the array size and the number of coordinate triples
    /// before the fixed fields.
    /// </summary>
    public int LoadMonsterInfos(string[] strArr, int Index)
    {
        int Size = (int)double.Parse(strArr[Index++]);
        _Monsters.Clear();
        for (int i = 0; Size > i; ++i)
        {
            MobInfo Info = new MobInfo();
            Info.WayCount = (int)double.Parse(strArr[Index++]);
            Info.WayArray = new Vector3[Info.WayCount];
            for (int j = 0; Info.WayCount > j; ++j)
            {
                Info.WayArray[j].x = (float)double.Parse(strArr[Index++]);
                Info.WayArray[j].y = (float)double.Parse(strArr[Index++]);
                Info.WayArray[j].z = (float)double.Parse(strArr[Index++]);
            }
            Info.Pos.x = (float)double.Parse(strArr[Index++]);
            Info.Pos.y = (float)double.Parse(strArr[Index++]);
            Info.Pos.z = (float)double.Parse(strArr[Index++]);
            Info.MobSet = (int)double.Parse(strArr[Index++]);
            Info.WaveNum = (int)double.Parse(strArr[Index++]);
            Info.CurrPath = (int)double.Parse(strArr[Index++]);
            Info.CurrHp = (float)double.Parse(strArr[Index++]);
            _Monsters.Add(Info);
        }

        return Index;
    }

}
