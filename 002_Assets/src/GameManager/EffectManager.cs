using UnityEngine;
using System.Collections.Generic;

// 이펙트 관리자 : Resources 경로로 프리팹을 캐싱하고, 복제/재생/정지를 맡는다.
// 재생 ID 는 0 부터 증가만 하므로 -1 (없음) 이 되지 않고, 다시 쓰이지도 않는다.
public class EffectManager
{
	Dictionary<string, GameObject> _mapPrefab = new Dictionary<string, GameObject>();
	Dictionary<int, GameObject> _mapPlaying = new Dictionary<int, GameObject>();
	int _NextID = 0;

	// 프리팹 캐싱
	public bool AddInstance( string Name )
	{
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
		if ( !AddInstance( Name ) )
		{
			return false;
		}

		Obj = UnityEngine.Object.Instantiate( _mapPrefab[Name] ) as GameObject;
		return true;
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

		EffectID = _NextID++;
		_mapPlaying.Add( EffectID, Obj );
		return true;
	}

	// 이미 지웠거나 모르는 ID 는 무시한다.
	public void Stop( int EffectID )
	{
		GameObject Obj;
		if ( !_mapPlaying.TryGetValue( EffectID, out Obj ) )
		{
			return;
		}

		_mapPlaying.Remove( EffectID );
		UnityEngine.Object.Destroy( Obj );
	}

	bool PlayTimed( Vector3 Pos, Quaternion Rot, string Name, float Duration, out GameObject Obj )
	{
		if ( !GetClonedEffect( Name, out Obj ) )
		{
			return false;
		}

		Obj.transform.position = Pos;
		Obj.transform.rotation = Rot;
		UnityEngine.Object.Destroy( Obj, Duration );
		return true;
	}
};
