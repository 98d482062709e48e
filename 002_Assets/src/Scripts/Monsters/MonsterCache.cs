/*
 * Keeps one hidden template object per monster prefab, keyed by name, and clones it on demand.
 * InitialAddMonster only records a name and path. The first CloneObject for that name loads and
 * instantiates the prefab, turns off its root renderer and animation, and moves it far up. Later
 * clones copy that template and restart their animation. Clear destroys all templates and empties
 * the map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//-------------------------------------------------------------------------------
// 2011/06/22 - Start
//	품평회에서 사용된 몬스터캐시다.
//	Monster의 Prefab을 Load한뒤 판 위에 배치해서 사용.
//-------------------------------------------------------------------------------
public class MonsterCacheData
{
	public string				_Name;
	public string				_PrefabPath;
	public GameObject			_Inst;

	/// <summary>
	/// The template is moved this far on Y to keep it out of view.
	/// </summary>
	private float				_DefaultYPos = 99999.0f;

	// Member function.
	public bool Initialize(string Name, string PrefabPath)
	{
		_Name			= Name;
		_PrefabPath		= PrefabPath;
		_Inst			= null;
		
		return true;
	} // Initialize

	// 몬스터를 Clone한다.
	public GameObject	CloneObject()
	{
		// The template is loaded lazily on the first clone.
		if(null == _Inst)
		{
			if( !LoadObject() )
			{
				return null;
			}
		}
		
		// Clones spawn at the origin; the caller positions them.
		GameObject		ReturnObject	= UnityEngine.Object.Instantiate(_Inst, Vector3.zero, Quaternion.identity) as GameObject;

		// The template had playAutomatically turned off, so each clone turns it back on.
		if(null != ReturnObject.animation)
		{
			ReturnObject.animation.playAutomatically	= true;
			ReturnObject.animation.Play();
		}
		
		return ReturnObject;
	} // CloneObject

	bool LoadObject()
	{
		// Load
		_Inst		= UnityEngine.Object.Instantiate(Resources.Load(_PrefabPath)) as GameObject;
		if(null == _Inst)
		{
			return false;
		}
		
		// 메쉬 끄기
		if(null != _Inst.renderer)
		{
			// Only the root object's renderer is disabled.
			_Inst.renderer.enabled		= false;
		}


		// 애니메이션 끄기.
		if(null != _Inst.animation)
		{
			_Inst.animation.Stop();
			_Inst.animation.playAutomatically	= false;
		}
		
		_Inst.transform.Translate(0.0f, _DefaultYPos, 0.0f);
		
		return true;
	} // LoadObject
	
	public void Clear()
	{
		UnityEngine.Object.Destroy(_Inst);
	} // Clear
} // class MonsterCacheData

public class MonsterCache
{
	private Dictionary<string, MonsterCacheData>		_Monsters	= new Dictionary<string, MonsterCacheData>();
	
	public bool InitialAddMonster(string Name, string PrefabPath)
	{
		// An empty or null name or path is skipped but still reported as success.
		if(null == Name || 0 >= Name.Length || null == PrefabPath || 0 >= PrefabPath.Length)
		{
			return true;
		}
		
		MonsterCacheData		NewData	= new MonsterCacheData();
		if( !NewData.Initialize(Name, PrefabPath) )
		{
			return false;
		}
		
		// A duplicate name makes Dictionary.Add throw.
		_Monsters.Add(Name, NewData);
		
		return true;
	} // InitialAddMonster
	
	public int GetSize()
	{
		return _Monsters.Count;
	} // GetSize
	
	public MonsterCacheData GetPrefabData(string Name)
	{
		MonsterCacheData	Data	= null;
		if( !_Monsters.TryGetValue(Name, out Data) )
		{
			return null;
		}
		
		return Data;
	} // GetPrefabData
	
	public GameObject CloneObject(string Name)
	{
		MonsterCacheData		Data	= GetPrefabData(Name);
		if(null != Data)
		{
			return Data.CloneObject();
		}
		
		return null;
	}
	
	public void Clear()
	{
		foreach(KeyValuePair<string, MonsterCacheData> pair in _Monsters)
		{
			pair.Value.Clear();
		}
		
		_Monsters.Clear();
	} // Clear
} // class MonsterCache
