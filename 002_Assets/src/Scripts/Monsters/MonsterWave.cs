using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

//-------------------------------------------------------------------------------
// 2011/06/02 - Start
//	한 Wave(몬스터 군)
//	한번에 최대 3가지(MobSet)의 몬스터가 일정한 간격을 두고 생성된다.
//-------------------------------------------------------------------------------
public class MonsterWave
{
	/// <summary>
	/// One monster type in a wave: its name, how many to make, and the seconds between spawns.
	/// </summary>
	public class MobSet
	{
		public string				Name;
		public int					Count;
		public float				Interval;
	} // class MobSet
	
	// 상위
	public MonsterManager			_MonsterMgr;	// Monster 관리 모듈
	
	// Wave 정보
	public int						_CurrentWayIndex;
	public int						_MaxMobCount;		// Wave에서 만들어지는 총 몬스터 수(MobData.Count
	public int						_MaxWaypointCount;	
	public int						_WaveNum;
					
	public float					_HpFactor;
	public float					_SpeedFactor;
	public float					_MPFactor;
	public float					_ElecResistFactor;	// 저항은 뺄 수 없기에..
	public float					_FireResistFactor;
	public float					_IceResistFactor;
	public float					_WindResistFactor;
	public float					_ExpFactor;
	public float					_SkillGageFactor;
	
	public List<MobSet>				_Mobs	= new List<MobSet>();
	
	// 현재 상태
	public int						_CurrMobSet				= 0;	// Wave 내 어떤 Mob Set이 만들어지고 있는지
	/// <summary>
	/// This counts every set, so the wave is done when it reaches _MaxMobCount.
	/// </summary>
	public int						_CurrCount;					// 지금까지 만들어진 전체 몬스터 카운트
	/// <summary>
	/// Monsters made per set, one entry per _Mobs entry at the same index.
	/// </summary>
	public List<int>				_MobGenCounts			= new List<int>();
	public float					_NextMobGenTime;				// 몬스터 생성의 딜레이를 위해

	// 신규 웨이브 역할 수행
	// memberfunction ----------------------------------------------------

	public bool Initialize(WaveListDataSetEntity Data)
	{
		_MonsterMgr			= GameManager.s_Inst._MonsterMgr;
		
		// Whole numbers are parsed as double and then cast, so "5.0" reads as 5 and fractions are
		// cut off.
		_WaveNum			= (int)double.Parse(Data.cWave);

		_HpFactor			= (float)double.Parse(Data.cHPFactor, CultureInfo.InvariantCulture);
		_SpeedFactor		= (float)double.Parse(Data.cSpeedFactor, CultureInfo.InvariantCulture);
		_MPFactor			= (float)double.Parse(Data.cMPFactor, CultureInfo.InvariantCulture);
		_ElecResistFactor	= (float)double.Parse(Data.cElecResistFactor, CultureInfo.InvariantCulture);
		_FireResistFactor	= (float)double.Parse(Data.cFireResistFactor, CultureInfo.InvariantCulture);
		_IceResistFactor	= (float)double.Parse(Data.cIceResistFactor, CultureInfo.InvariantCulture);
		_WindResistFactor	= (float)double.Parse(Data.cWindResistFactor, CultureInfo.InvariantCulture);
		_ExpFactor			= (float)double.Parse(Data.cExpFactor, CultureInfo.InvariantCulture);
		_SkillGageFactor	= (float)double.Parse(Data.cSkillGageFactor, CultureInfo.InvariantCulture);

		MobSet		NewSet		= new MobSet();
		NewSet.Name				= Data.cMob1;
		NewSet.Count			= (int)double.Parse(Data.cCount1);
		NewSet.Interval			= (float)double.Parse(Data.cInterval1, CultureInfo.InvariantCulture);
		_Mobs.Add(NewSet);
		// Added alongside each set so _MobGenCounts and _Mobs keep the same indexes.
		_MobGenCounts.Add(0);

		_MaxMobCount			= NewSet.Count;
		
		
		if( !cUtility.IsEmptyXMLString(Data.cMob2) )
		{
			MobSet		NewSet2		= new MobSet();
			NewSet2.Name				= Data.cMob2;
			NewSet2.Count				= (int)double.Parse(Data.cCount2);
			NewSet2.Interval			= (float)double.Parse(Data.cInterval2, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet2);
			_MaxMobCount				+= NewSet2.Count;
			_MobGenCounts.Add(0);
		}

		if( !cUtility.IsEmptyXMLString(Data.cMob3) )
		{
			MobSet		NewSet3;
			NewSet3						= new MobSet();
			NewSet3.Name				= Data.cMob3;
			NewSet3.Count				= (int)double.Parse(Data.cCount3);
			NewSet3.Interval			= (float)double.Parse(Data.cInterval3, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet3);
			_MaxMobCount				+= NewSet3.Count;
			_MobGenCounts.Add(0);
		}

		// The waypoint count is read once here; _CurrentWayIndex wraps at this number.
		_MaxWaypointCount = _MonsterMgr._WayPoints.Count;

		return true;
	}

	/// <summary>
	/// Same steps as Initialize, reading a row of the hard wave table.
	/// </summary>
	public bool InitializeHard(WaveList_HardDataSetEntity Data)
	{
		_MonsterMgr			= GameManager.s_Inst._MonsterMgr;
		
		_WaveNum			= (int)double.Parse(Data.cWave);

		_HpFactor			= (float)double.Parse(Data.cHPFactor, CultureInfo.InvariantCulture);
		_SpeedFactor		= (float)double.Parse(Data.cSpeedFactor, CultureInfo.InvariantCulture);
		_MPFactor			= (float)double.Parse(Data.cMPFactor, CultureInfo.InvariantCulture);
		_ElecResistFactor	= (float)double.Parse(Data.cElecResistFactor, CultureInfo.InvariantCulture);
		_FireResistFactor	= (float)double.Parse(Data.cFireResistFactor, CultureInfo.InvariantCulture);
		_IceResistFactor	= (float)double.Parse(Data.cIceResistFactor, CultureInfo.InvariantCulture);
		_WindResistFactor	= (float)double.Parse(Data.cWindResistFactor, CultureInfo.InvariantCulture);
		_ExpFactor			= (float)double.Parse(Data.cExpFactor, CultureInfo.InvariantCulture);
		_SkillGageFactor	= (float)double.Parse(Data.cSkillGageFactor, CultureInfo.InvariantCulture);

		MobSet		NewSet		= new MobSet();
		NewSet.Name				= Data.cMob1;
		NewSet.Count			= (int)double.Parse(Data.cCount1);
		NewSet.Interval			= (float)double.Parse(Data.cInterval1, CultureInfo.InvariantCulture);
		_Mobs.Add(NewSet);
		_MobGenCounts.Add(0);

		_MaxMobCount			= NewSet.Count;
		
		
		if( !cUtility.IsEmptyXMLString(Data.cMob2) )
		{
			MobSet		NewSet2		= new MobSet();
			NewSet2.Name				= Data.cMob2;
			NewSet2.Count				= (int)double.Parse(Data.cCount2);
			NewSet2.Interval			= (float)double.Parse(Data.cInterval2, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet2);
			_MaxMobCount				+= NewSet2.Count;
			_MobGenCounts.Add(0);
		}

		if( !cUtility.IsEmptyXMLString(Data.cMob3) )
		{
			MobSet		NewSet3;
			NewSet3						= new MobSet();
			NewSet3.Name				= Data.cMob3;
			NewSet3.Count				= (int)double.Parse(Data.cCount3);
			NewSet3.Interval			= (float)double.Parse(Data.cInterval3, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet3);
			_MaxMobCount				+= NewSet3.Count;
			_MobGenCounts.Add(0);
		}

		_MaxWaypointCount = _MonsterMgr._WayPoints.Count;

		return true;
	}

	/// <summary>
	/// Same steps as Initialize, reading a row of the hell wave table.
	/// </summary>
	public bool InitializeHell(WaveList_HellDataSetEntity Data)
	{
		_MonsterMgr			= GameManager.s_Inst._MonsterMgr;
		
		_WaveNum			= (int)double.Parse(Data.cWave);

		_HpFactor			= (float)double.Parse(Data.cHPFactor, CultureInfo.InvariantCulture);
		_SpeedFactor		= (float)double.Parse(Data.cSpeedFactor, CultureInfo.InvariantCulture);
		_MPFactor			= (float)double.Parse(Data.cMPFactor, CultureInfo.InvariantCulture);
		_ElecResistFactor	= (float)double.Parse(Data.cElecResistFactor, CultureInfo.InvariantCulture);
		_FireResistFactor	= (float)double.Parse(Data.cFireResistFactor, CultureInfo.InvariantCulture);
		_IceResistFactor	= (float)double.Parse(Data.cIceResistFactor, CultureInfo.InvariantCulture);
		_WindResistFactor	= (float)double.Parse(Data.cWindResistFactor, CultureInfo.InvariantCulture);
		_ExpFactor			= (float)double.Parse(Data.cExpFactor, CultureInfo.InvariantCulture);
		_SkillGageFactor	= (float)double.Parse(Data.cSkillGageFactor, CultureInfo.InvariantCulture);

		MobSet		NewSet		= new MobSet();
		NewSet.Name				= Data.cMob1;
		NewSet.Count			= (int)double.Parse(Data.cCount1);
		NewSet.Interval			= (float)double.Parse(Data.cInterval1, CultureInfo.InvariantCulture);
		_Mobs.Add(NewSet);
		_MobGenCounts.Add(0);

		_MaxMobCount			= NewSet.Count;
		
		
		if( !cUtility.IsEmptyXMLString(Data.cMob2) )
		{
			MobSet		NewSet2		= new MobSet();
			NewSet2.Name				= Data.cMob2;
			NewSet2.Count				= (int)double.Parse(Data.cCount2);
			NewSet2.Interval			= (float)double.Parse(Data.cInterval2, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet2);
			_MaxMobCount				+= NewSet2.Count;
			_MobGenCounts.Add(0);
		}

		if( !cUtility.IsEmptyXMLString(Data.cMob3) )
		{
			MobSet		NewSet3;
			NewSet3						= new MobSet();
			NewSet3.Name				= Data.cMob3;
			NewSet3.Count				= (int)double.Parse(Data.cCount3);
			NewSet3.Interval			= (float)double.Parse(Data.cInterval3, CultureInfo.InvariantCulture);
			_Mobs.Add(NewSet3);
			_MaxMobCount				+= NewSet3.Count;
			_MobGenCounts.Add(0);
		}

		_MaxWaypointCount = _MonsterMgr._WayPoints.Count;

		return true;
	}

	public void Update()
	{
		// This is checked on every Update, so the manager is told again each frame for as long as
		// the count stays reached.
		if(_MaxMobCount <= _CurrCount)
		{
			_MonsterMgr.OnChangeNextWave();
		}

		// Past the last set, nothing is left to make.
		if(_MobGenCounts.Count <= _CurrMobSet)
		{
			// 몬스터 생성 완료.. 체크 필요 없다.
			return;
		}
		
		// 몬스터 생성 체크
		if(_NextMobGenTime < Time.time)
		{
			// On failure the counters and the timer stay as they are, so the same set is tried
			// again next frame.
			if(!GenerateMob())
			{
				cUtility.Error("MonsterWave:Update - GenerateMob Failed! ", _Mobs[_CurrMobSet].Name);
				return;
			}
			
			SetNextMobGen();
		}
	}
	
	private bool GenerateMob()
	{
		if(_MobGenCounts.Count > _CurrMobSet)
		{
			if( !_MonsterMgr.CreateMonster(this, _CurrMobSet, _Mobs[_CurrMobSet].Name) )
			{
				return false;
			}
			
			// Both counts advance only after CreateMonster succeeds.
			++_CurrCount;
			++_MobGenCounts[_CurrMobSet];
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Advances the waypoint index, moves on to the next set when the current one is full, and
	/// schedules the next spawn.
	/// </summary>
	private void SetNextMobGen()
	{
		++_CurrentWayIndex;

		// With three waypoints the index runs 1, 2, 0, 1 and so on.
		if(_MaxWaypointCount <= _CurrentWayIndex)
		{
			_CurrentWayIndex = 0;
		}

		// This is checked only after a spawn, so each set makes at least one monster before the
		// wave moves on.
		if(_MobGenCounts.Count > _CurrMobSet && _MobGenCounts[_CurrMobSet] >= _Mobs[_CurrMobSet].Count)
		{
			++_CurrMobSet;
		}
		
		if(_MobGenCounts.Count > _CurrMobSet)
		{
			// After a switch, the new set's interval sets the delay. For example, set 1 at 2 s and
			// set 2 at 0.5 s leave 0.5 s before the first monster of set 2.
			_NextMobGenTime = Time.time + _Mobs[_CurrMobSet].Interval;
		}
	}
} // class MonsterWave
