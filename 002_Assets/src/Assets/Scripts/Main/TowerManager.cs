/*
 * Keeps the placed towers and the per-type stat templates they are built from, and Initialize must
 * run before anything else. It loads each XML tower entry into a template list and a prefab cache,
 * registers damage effects and creates a hidden range marker. Placement, upgrade, race change and
 * sale then clone prefabs from that cache and keep _mapPlacedTower keyed by tower ID, which
 * OnDeadMonster also uses to credit kills. Touch handling either selects a tower and shows its
 * range, or, in warp mode, picks a target cell and asks for confirmation before moving the tower.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerManager  {
	#region Value.
	public static Color s_TOWERRANGE_EFFECTCOLOR	= new Color(198/255.0f, 52/255.0f, 52/255.0f, 255/255.0f);
	public static float s_TOWERRANGE_OFFSET_Y = 0.05f;
	public MonsterCache 			_TowerCache;
	public Transform				_TowerRange;
	/// <summary>
	/// Next ID to hand out; GetNewTowerID returns it and then increments it, so IDs start at 0 and
	/// are not reused after a sale.
	/// </summary>
	public int						_TowerID = 0;
	
	/// Tower설치를 몬스터하고 겹쳐서 ㅋ
	/// Tower Layer에만 레이캐스트 칠수있또록 마스크 설정
	public LayerMask				_TowerLayerMask;
	public bool						_IsTowerWarpMode = false; 
	/// <summary>
	/// WarpInputUpdate and OnYesWarp dereference this tower, so it must be set before they run.
	/// </summary>
	public TowerAI					_WarpingTower;
	/// <summary>
	/// Cell picked by WarpInputUpdate, held until the confirmation popup is answered.
	/// </summary>
	public Vector3					_WarpTargetPos;
	
	/// <summary>
	/// One template list per tower type, in XML order; GetTowerStat reads the first four lists by
	/// position and the other four by level number.
	/// </summary>
	public List<TowerStat>			_vecElecTempl = new List<TowerStat>();
	public List<TowerStat>			_vecFireTempl = new List<TowerStat>();
	public List<TowerStat>			_vecIceTempl  = new List<TowerStat>();
	public List<TowerStat>			_vecWindTempl = new List<TowerStat>();
	public List<TowerStat>			_vecEarthTempl = new List<TowerStat>();
	public List<TowerStat>			_vecVolcanoTempl = new List<TowerStat>();
	public List<TowerStat>			_vecStormTempl = new List<TowerStat>();
	public List<TowerStat>			_vecWaterTempl = new List<TowerStat>();
	#endregion
	#region Matching Table.
	/// <summary>
	/// Placed towers by ID; an upgrade or race change puts the new TowerAI under the same ID.
	/// </summary>
	public Dictionary<int,TowerAI>	_mapPlacedTower = new Dictionary<int, TowerAI>();	
	public static string s_ELEC_DAMAGEEFFECT 	= "Effect/ElecDamaged";
	public static string s_FIRE_DAMAGEEFFECT 	= "Effect/FireDamaged";
	public static string s_WIND_DAMAGEEFFECT	= "Effect/WindDamaged";
	public static string s_EARTH_DAMAGEEFFECT 	= "Effect/EarthDamaged";
	
	#endregion
	#region Initialize.	
	public bool Initialize() {
		// Bit mask with only the Tower layer set: if that layer is 8, the mask is 256, so the
		// raycasts below ignore every other layer.
		_TowerLayerMask = (1<<LayerMask.NameToLayer("Tower"));
		_IsTowerWarpMode = false;
		_WarpingTower = null;
		/// TowerCache 준비.
		if(_TowerCache == null) {
			_TowerCache = new MonsterCache();
			cUtility.Assert(!(null == _TowerCache));						
		}		
		// For each entry, a stat is built and its prefab cached before the stat is filed. A
		// failure stops the loop and returns false, and a cache failure also empties the cache.
		TowerList tList = GameManager.s_Inst._Resource._XMLTowerList;
		for(int i = 0; i < tList.GetSize(); i++) {
			TowerListDataSetEntity Elem = tList.Get(i);
			 /// NewStat 메모리 초기화.
			TowerStat NewStat = new TowerStat();
			cUtility.Assert(!(null == NewStat));
			 /// Stat Set
			if(!NewStat.Initialize(Elem)) {
				cUtility.Error("TowerManager:Initialize - NewStat.Initialize( i=",i.ToString(),")");
				return false;
			}	
			if(!_TowerCache.InitialAddMonster(Elem.cNameE, Elem.cPrefabName)){ 
				cUtility.Error("TowerManager:Initialize - _TowerCache.InitialAddMonster(", Elem.cNameE, ", ", Elem.cPrefabName,") Fail!");
				_TowerCache.Clear();
				return false;
			}
			AddTowerList(NewStat);	
		}
		if(!GameManager.s_Inst._EffectMgr.AddInstance(s_ELEC_DAMAGEEFFECT)) {
			cUtility.Error("TowerManager:Initialize - _EffectMgr.AddInstance(", s_ELEC_DAMAGEEFFECT,") Failed!");
			return false;
		}
		if(!GameManager.s_Inst._EffectMgr.AddInstance(s_FIRE_DAMAGEEFFECT)) {
			cUtility.Error("TowerManager:Initialize - _EffectMgr.AddInstance(", s_FIRE_DAMAGEEFFECT,") Failed!");
			return false;
		}
		if(!GameManager.s_Inst._EffectMgr.AddInstance(s_WIND_DAMAGEEFFECT)) {
			cUtility.Error("TowerManager:Initialize - _EffectMgr.AddInstance(", s_WIND_DAMAGEEFFECT,") Failed!");
			return false;
		}
		if(!GameManager.s_Inst._EffectMgr.AddInstance(s_EARTH_DAMAGEEFFECT)) {
			cUtility.Error("TowerManager:Initialize - _EffectMgr.AddInstance(", s_EARTH_DAMAGEEFFECT,") Failed!");
		}
		
		// 타워 사거리 표시용 파티클.
		GameObject RangeObj = GameObject.Instantiate(Resources.Load("Effect/Tower_Range")) as GameObject;
		_TowerRange = RangeObj.transform;
		_TowerRange.name = "TowerRange";
		cUtility.EnableRender(_TowerRange, false);
		
		return true;
	}

	#region InputProcess.
	/// <summary>
	/// Returns true when there isn't exactly one touch, or when the touch misses every tower (after
	/// clearing the UI selection and hiding the range). Any touch on a tower returns false, but the
	/// tower is selected only on the frame the finger lifts.
	/// </summary>
	public bool InputUpdate() {
		if(1 != cUtility.GetTouchCnt()) {
			return true;
		}
		
		Vector2 TouchPos = cUtility.GetTouchPos(0);
		Ray CameraRay = Camera.mainCamera.ScreenPointToRay(new Vector3(TouchPos.x, TouchPos.y));
		RaycastHit Hit;
		if(!Physics.Raycast(CameraRay, out Hit, 100, _TowerLayerMask)) {// 해당 레이어만 판정.
			GamePlayUIManager.s_Inst.CancelTowerClick();
			/// 사거리 표시 끔.
			HideTowerRange();
			return true;
		}
		if(cUtility.GetTouchPhase(0) !=UnityEngine.TouchPhase.Ended) {
			return false;
		}
		
		TowerAI TowerObj = Hit.transform.GetComponent(typeof(TowerAI)) as TowerAI;
		GamePlayUIManager.s_Inst.OnTowerClicked(TowerObj);		// UI에 정보 보냄.
		ShowTowerRange(TowerObj);								// 선택된 타워에 사거리 이펙트 보임.
										
		return false;
	}
	#endregion
	
	public void WarpInputUpdate() {
		/// 클릭하면 그 위치로 옮김.
		if(1 != cUtility.GetTouchCnt()) {
			return;
		}
		Vector2 Pos = cUtility.GetTouchPos(0);
		Ray CameraRay = Camera.mainCamera.ScreenPointToRay(new Vector3(Pos.x, Pos.y));
		RaycastHit Hit;
		// A touch on any tower is ignored, so a tower is not warped onto another tower.
		if(Physics.Raycast(CameraRay, out Hit, 100, _TowerLayerMask)) {
			/// 타워 위에 ㅇㅇ
			return;
		}
		
		/// 그 외에는 목표 위치 설정.
		Vector3 GridWorldPos;
		if(!GameManager.s_Inst._PlayerScript.GetWorldPosByWorldRay(CameraRay, out GridWorldPos)) {
			return;
		}
		/// 목표지점이 유효한 타워 설치영역인지 확인.
		int nGridLayerMask = 1<<LayerMask.NameToLayer("Object");
		bool IsEnable = Physics.Raycast(CameraRay, out Hit, 100, nGridLayerMask);
		if(eTowerType.Volcano == _WarpingTower._Base._Stat._Type) {
			if(IsEnable)WarpTowerComplete(GridWorldPos);
		}
		else if(!IsEnable) {
			WarpTowerComplete(GridWorldPos);
		}
	}
	/// <summary>
	/// Only records the target and opens the yes/no popup; the tower moves in OnYesWarp.
	/// </summary>
	public void WarpTowerComplete(Vector3 GridPos) {
		_WarpTargetPos = GridPos;
		GamePlayUIManager.s_Inst._YesNoPopupScr.SetPopup(OnYesWarp, OnNoWarp, ePOPUP_TYPE.WarpRemind);
	}
	/// <summary>
	/// Moves the tower, hides the grid, leaves warp mode and spends one warp. Any pending
	/// upgrade-ready effect is stopped, and its ID is reset to -1, the value this code treats as
	/// none.
	/// </summary>
	public void OnYesWarp(Event2D e) {
		_WarpingTower._Trans.position = _WarpTargetPos;
		GameManager.s_Inst._GridObj.renderer.enabled = false;
		_IsTowerWarpMode = false;
		_WarpingTower._Base._WarpCount--;
		if(-1 != _WarpingTower._Base._CurUpgradeAbleEffectID) {
			GameManager.s_Inst._EffectMgr.Stop(_WarpingTower._Base._CurUpgradeAbleEffectID);
			_WarpingTower._Base._CurUpgradeAbleEffectID = -1;
		}
	}
	public void OnNoWarp(Event2D e) {
		GameManager.s_Inst._GridObj.renderer.enabled = false;
		_IsTowerWarpMode = false;
	}
	#endregion
	#region PlaceTower.	
	/// <summary>
	/// Builds a tower from its type's first template (Index 0). If the tower fails to initialize,
	/// its object is destroyed and no ID is used; otherwise it takes the next ID and joins the map.
	/// </summary>
	public bool PlaceTower(eTowerType Ty, Vector3 Pos) {
		TowerStat FirstLevelTower = GetTowerStat(Ty,0);
		GameObject NewObj = _TowerCache.CloneObject(FirstLevelTower._ObjName);
		cUtility.Assert(NewObj);
		TowerAI TowerData = NewObj.AddComponent(typeof(TowerAI)) as TowerAI;
		if(!TowerData.Initialize(FirstLevelTower, Ty, Pos)) {
			GameObject.Destroy(NewObj);
			return false;
		}
		
		int NewTowerID = GetNewTowerID();
		cUtility.Assert(0<=NewTowerID);
		TowerData._TowerID = NewTowerID;
		_mapPlacedTower.Add(NewTowerID, TowerData);
		return true;
	}
	/// <summary>
	/// When the next template shares the tower's prefab, the same TowerAI is reinitialized in
	/// place. Otherwise a new object takes over the same ID, inherits the kill count, and the old
	/// object is destroyed.
	/// </summary>
	public bool UpgradeTower(int ID, out TowerAI retTower) {
		retTower = null;
		TowerAI Old;
		if(!_mapPlacedTower.TryGetValue(ID, out Old)) {
			cUtility.Error("TowerManager::UpgradeTower - _mapPlacedTower.TryGetValue(", ID.ToString(),") Failed!");
			return false;
		}
		/// OldTower 의 다음 레벨의 타워 스탯 &&prefab template 클론을 얻어온다.
		TowerStat NextStat = GetTowerStat(Old._Base._RTTI, Old._Base._Stat._Level);
		cUtility.Assert(null != NextStat);
		
		TowerAI Target = null;
		bool Recycle = false;
		
		/// 타워가 업그레이드 가능 상태라면 해당 이펙트 Destory.
		Old._Base.OnUpgradeTower();
		/// 하나의 타워로 레벨업이 가능한 타워의 경우에는
		/// 새로운 프리팹을 달아줄 필요가 없다.
		if(Old._Base._Stat._PrefabName == NextStat._PrefabName) {
			Target = Old;			
			Recycle = true;
		}
		else {
			GameObject NewObj = _TowerCache.CloneObject(NextStat._ObjName);
			cUtility.Assert(NewObj);
			/// Target 타워 객체 생성.
			Target = NewObj.AddComponent(typeof(TowerAI)) as TowerAI;
			_mapPlacedTower.Remove(ID);
			_mapPlacedTower.Add(ID, Target);
		}
		// The position is read before Clear and pinned to the ground plane, y = 0.
		Vector3 OldPos = Old._Trans.position;
		OldPos.y = 0.0f;
		Old.Clear();
		if(!Target.Initialize(NextStat, NextStat._Type, OldPos, Recycle)) {
			cUtility.Error("TowerManager::UpgradeTower - Tower.Initialize Failed!");
			return false;
		}
		if(!Recycle) {
			Target._TowerID = ID;
			Target._KillCount = Old._KillCount;
			GameObject.Destroy(Old.gameObject);
		}
		retTower = Target;
		return true;
	}
	/// <summary>
	/// Converts a tower into TargetType at the same level step once it has at least RequireKill
	/// kills; below that it returns false with nothing changed. A new object always replaces the
	/// old one under the same ID.
	/// </summary>
	public bool RaceChangeTower(int TowerID, eTowerType TargetType, int RequireKill) {
		TowerAI Old = null;
		if(!_mapPlacedTower.TryGetValue(TowerID, out Old)) {
			cUtility.Error("TowerManager::RaceChangeTower - _mapPlacedTower.TryGetValue(", TowerID.ToString(),") Failed!");
			return false;
		}
		if(Old._KillCount < RequireKill) {
			return false;
		}
		/// 종족 변경 타워 중 OldTower 의 다음 레벨의 타워 스탯 &&prefab template 클론을 얻어온다.
		TowerStat NextStat = GetTowerStat(TargetType, Old._Base._Stat._Level);
		cUtility.Assert(null != NextStat);
		
		TowerAI Target = null;
		Old._Base.OnUpgradeTower();
		GameObject NewObj = _TowerCache.CloneObject(NextStat._ObjName);
		cUtility.Assert(NewObj);
		Target = NewObj.AddComponent(typeof(TowerAI)) as TowerAI;
		_mapPlacedTower.Remove(TowerID);
		_mapPlacedTower.Add(TowerID, Target);
				
		Vector3 OldPos = Old._Trans.position;
		OldPos.y = 0.0f;
		Old.Clear();
		if(!Target.Initialize(NextStat, NextStat._Type, OldPos, false)) {
			cUtility.Error("TowerManager::UpgradeTower - Tower.Initialize Failed!");
			return false;
		}

		Target._TowerID = TowerID;
		Target._KillCount = Old._KillCount;
		GameObject.Destroy(Old.gameObject);
		return true;
	}
	/// <summary>
	/// Destroys the tower, removes it from the map and returns its stat's _MpCost; an unknown ID
	/// logs an error and returns -1.
	/// </summary>
	public int SellTower(int ID) {
		TowerAI Target = null;
		if(_mapPlacedTower.TryGetValue(ID, out Target)) {			
			int RetPrice = Target._Base._Stat._MpCost;
			Target._Base.PlaySellSound();
			GameObject.Destroy(Target.gameObject);
			_mapPlacedTower.Remove(ID);
			return RetPrice;
		}
		cUtility.Error("TowerManager::GetPlaceTowerPrice - _mapPlacedTower.TryGetValue(", ID.ToString(),") Failed!");
		return -1;
	}	
	#endregion
	#region MonsterDead Notify.
	/// <summary>
	/// -1 means no tower made the kill, and an ID that is no longer in the map is ignored.
	/// </summary>
	public void OnDeadMonster(int KillerTowerID) {
		if(-1 == KillerTowerID) {
			return;
		}
		TowerAI KillerTower = null;
		if(_mapPlacedTower.TryGetValue(KillerTowerID, out KillerTower)) {
			KillerTower._KillCount++;					
		}
	}
	#endregion
	#region Range Effect.
	/// <summary>
	/// Scales the marker's x and z by the tower's range and lifts it 0.05 above the tower's
	/// position so it draws over the ground.
	/// </summary>
	public void ShowTowerRange(TowerAI Tower) {
		Vector3 TowerPos = Tower._Base._Trans.position;
		float Range = Tower._Base._Stat._Range;
		_TowerRange.transform.localScale = new Vector3(Range,1,Range);
		TowerPos.y += s_TOWERRANGE_OFFSET_Y;
		_TowerRange.transform.position = TowerPos;
		cUtility.EnableRender(_TowerRange, true);
	}
	public void HideTowerRange() {
		cUtility.EnableRender(_TowerRange, false);
	}
	#endregion
	#region GetStat.
	/// <summary>
	/// Files each template by type in the order added; the Error type asserts and is not stored.
	/// </summary>
	private void AddTowerList(TowerStat New) {
		switch(New._Type) {
		case eTowerType.Error: cUtility.Assert(false); break;
		case eTowerType.Electronic: _vecElecTempl.Add(New); break;
		case eTowerType.Wind: _vecWindTempl.Add(New); break;
		case eTowerType.Fire: _vecFireTempl.Add(New); break;
		case eTowerType.Ice: _vecIceTempl.Add(New); break;
		case eTowerType.Earth: _vecEarthTempl.Add(New); break;
		case eTowerType.Storm: _vecStormTempl.Add(New); break;
		case eTowerType.Volcano: _vecVolcanoTempl.Add(New); break;
		case eTowerType.Water: _vecWaterTempl.Add(New); break;
		}
	}
	/// <summary>
	/// Electronic, Wind, Fire and Ice read their list by position, while Earth, Storm, Volcano and
	/// Water search for _Level == Index+1. So Index 0 gives position 0 or level 1. An out-of-range
	/// index, a missing level or the Error type gives null.
	/// </summary>
	public TowerStat GetTowerStat(eTowerType Ty, int Index) {
		List<TowerStat> TowerTempl = null;
				
		switch(Ty) {
		case eTowerType.Error: cUtility.Assert(false); break;
		case eTowerType.Electronic: TowerTempl = _vecElecTempl; break;		
		case eTowerType.Wind: TowerTempl = _vecWindTempl; break;
		case eTowerType.Fire: TowerTempl = _vecFireTempl; break;
		case eTowerType.Ice: TowerTempl = _vecIceTempl; break;
		case eTowerType.Earth: return FindTowerByLevelFromList(_vecEarthTempl, Index+1);
		case eTowerType.Storm: return FindTowerByLevelFromList(_vecStormTempl, Index+1);
		case eTowerType.Volcano: return FindTowerByLevelFromList(_vecVolcanoTempl, Index+1);
		case eTowerType.Water: return FindTowerByLevelFromList(_vecWaterTempl, Index+1);
		}
		if(null==TowerTempl || Index >= TowerTempl.Count) {
			return null;
		}
		return TowerTempl[Index];
	}
	TowerStat FindTowerByNameFromList(List<TowerStat> TowerTempl, string Name) {
		foreach(TowerStat Elem in TowerTempl) {
			if(Elem._ObjName == Name) return Elem;
		}
		return null;
	}
	TowerStat FindTowerByLevelFromList(List<TowerStat> TowerTempl, int TargetLevel) {
		foreach(TowerStat Elem in TowerTempl) {
			if(Elem._Level == TargetLevel) return Elem;
		}
		return null;
	}
	#endregion
	#region Utility.
	public int GetNewTowerID() {
		return _TowerID++;
	}
	#endregion
}
