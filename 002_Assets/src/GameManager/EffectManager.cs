using UnityEngine;
using System.Collections.Generic;

// 이펙트 관리자 : Resources 경로로 프리팹을 캐싱하고, 복제/재생/정지를 맡는다.
// 재생 ID 는 0 부터 증가만 하므로 -1 (없음) 이 되지 않고, 다시 쓰이지도 않는다.
public class EffectManager
{
	class cPlayingEffect
	{
		public GameObject _Obj;
		public float _EndTime;			// 0 미만 : 시간제한 없음 (Stop 으로 지운다)
	}

	Dictionary<string, GameObject> _mapPrefab = new Dictionary<string, GameObject>();
	Dictionary<int, cPlayingEffect> _mapPlaying = new Dictionary<int, cPlayingEffect>();
	List<int> _RemoveList = new List<int>();
	int _NextID = 0;

	// 프리팹 캐싱
	public bool AddInstance( string Name )
	{
		if ( cUtility.IsEmptyString( Name ) )
		{
			cUtility.Error( "EffectManager::AddInstance - Empty Name!" );
			return false;
		}

		if ( _mapPrefab.ContainsKey( Name ) )
		{
			return true;
		}

		GameObject Prefab = Resources.Load( Name ) as GameObject;
		if ( null == Prefab )
		{
			cUtility.Error( "EffectManager::AddInstance - Resources.Load(", Name, ") Failed!" );
			return false;
		}

		_mapPrefab.Add( Name, Prefab );
		return true;
	}

	// 복제본을 넘긴다. 복제본은 받는 쪽이 관리(Destroy)한다.
	public bool GetClonedEffect( string Name, out GameObject Obj )
	{
		Obj = null;

		GameObject Prefab;
		if ( !GetPrefab( Name, out Prefab ) )
		{
			return false;
		}

		Obj = UnityEngine.Object.Instantiate( Prefab ) as GameObject;
		return null != Obj;
	}

	// 위치에 재생하고 Duration 초 후에 지운다.
	public bool Play( Vector3 Pos, Quaternion Rot, string Name, float Duration )
	{
		GameObject Obj;
		return PlayTimed( Pos, Rot, Name, Duration, out Obj );
	}

	public bool Play( Vector3 Pos, Quaternion Rot, Vector3 Scale, string Name, float Duration )
	{
		GameObject Obj;
		if ( !PlayTimed( Pos, Rot, Name, Duration, out Obj ) )
		{
			return false;
		}

		Obj.transform.localScale = Scale;
		return true;
	}

	// Stop( EffectID ) 할 때까지 남는 이펙트.
	public bool Play( string Name, out GameObject Obj, out int EffectID )
	{
		EffectID = -1;
		if ( !GetClonedEffect( Name, out Obj ) )
		{
			return false;
		}

		EffectID = Register( Obj, -1.0f );
		return true;
	}

	// 이미 지웠거나 모르는 ID 는 무시한다.
	public void Stop( int EffectID )
	{
		cPlayingEffect Effect;
		if ( !_mapPlaying.TryGetValue( EffectID, out Effect ) )
		{
			return;
		}

		_mapPlaying.Remove( EffectID );
		if ( null != Effect._Obj )
		{
			UnityEngine.Object.Destroy( Effect._Obj );
		}
	}

	// 매 프레임 GameManager 가 부른다 : 시간이 다 된 이펙트와 다른 곳에서 지워진 이펙트를 정리.
	public void Update()
	{
		float CurrTime = Time.time;

		foreach ( KeyValuePair<int, cPlayingEffect> Pair in _mapPlaying )
		{
			cPlayingEffect Effect = Pair.Value;
			if ( null == Effect._Obj
				|| ( 0.0f <= Effect._EndTime && Effect._EndTime <= CurrTime ) )
			{
				_RemoveList.Add( Pair.Key );
			}
		}

		for ( int i = 0; i < _RemoveList.Count; ++i )
		{
			Stop( _RemoveList[i] );
		}
		_RemoveList.Clear();
	}

	bool GetPrefab( string Name, out GameObject Prefab )
	{
		Prefab = null;
		if ( !AddInstance( Name ) )
		{
			return false;
		}

		return _mapPrefab.TryGetValue( Name, out Prefab );
	}

	bool PlayTimed( Vector3 Pos, Quaternion Rot, string Name, float Duration, out GameObject Obj )
	{
		Obj = null;

		GameObject Prefab;
		if ( !GetPrefab( Name, out Prefab ) )
		{
			return false;
		}

		Obj = UnityEngine.Object.Instantiate( Prefab, Pos, Rot ) as GameObject;
		if ( null == Obj )
		{
			return false;
		}

		if ( 0.0f > Duration )
		{
			Duration = 0.0f;
		}
		Register( Obj, Time.time + Duration );
		return true;
	}

	int Register( GameObject Obj, float EndTime )
	{
		int ID = _NextID++;
		if ( 0 > _NextID )
		{
			_NextID = 0;
		}

		cPlayingEffect Effect = new cPlayingEffect();
		Effect._Obj = Obj;
		Effect._EndTime = EndTime;
		_mapPlaying[ID] = Effect;
		return ID;
	}
};
