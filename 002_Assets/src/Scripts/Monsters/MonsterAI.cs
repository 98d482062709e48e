/*
 * Moves one monster along a waypoint path, applies tower and player damage of several element
 * types, and handles its death and removal. Initialize reads the monster's numeric stats from text
 * fields in its data entity, adjusts them by the wave's factors, attaches an HP bar and an
 * optional effect, and sets the state to Running. Each frame, Update dispatches on _eState. In
 * Running it steps toward the next waypoint. In Deaded it plays the death clip and asks the
 * monster manager to remove the monster once _RemoveTime passes. The damage methods lower _CurHP
 * and call SetDead when it reaches zero or below. Ice freeze, holy freeze and holy fire all feed
 * the movement speed through CheckFreezeSpeed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

//-------------------------------------------------------------------------------
// 2011/06/02 - Start
//	Monster의 행동인 AI를 담당.
//-------------------------------------------------------------------------------
public class MonsterAI : MonoBehaviour
{
	/// <summary>
	/// SetDead plays this effect to show the MP reward; the text child named by s_STRING_MPTEXTNAME
	/// receives "+MP".
	/// </summary>
	public static string s_STRING_MPEFFECT		= "Effect/MpEffect";
	public static string s_STRING_MPTEXTNAME	= "txt2DMP";
	/// <summary>
	/// Default ContinueTime for SetFreezeDamage; the real freeze lasts ContinueTime times the
	/// applied rate, so a rate of 0.5 freezes for 3 seconds.
	/// </summary>
	public static float s_MAX_FREEZETIME		= 6.0f;
	/// <summary>
	/// Seconds between SetDead and the RemoveMonster call in Update.
	/// </summary>
	public static float s_DEAD_WAITTIME			= 3.0f;
	/// <summary>
	/// CheckFreezeSpeed recomputes speeds and holy fire damage at most once per this many seconds.
	/// </summary>
	public static float s_EFFECT_CHECK_INTERVAL	= 0.2f;
	/// <summary>
	/// Used as the Slerp factor per second, so at 60 fps each frame turns about 17% of the
	/// remaining angle.
	/// </summary>
	public static float s_ROTATE_SPEED			= 10.0f;

	/// <summary>
	/// Key used for every MonsterMgr notification; stays -1 until Initialize.
	/// </summary>
	public int _ID							= -1;
	public cWayPointData _Path;
	public string _Name;
	public string _DeadSound;
	public string _DamagedSound;
	public Color _Color;
	
	public float _Scale;			// 크기
	/// <summary>
	/// Index of the waypoint being approached; it starts at 1 because Initialize places the monster
	/// on waypoint 0.
	/// </summary>
	public int _CurrPath;			// 현재 Path
	// 기본
	public int _Atk;
	public float _Speed;			// 이동속도
	/// <summary>
	/// Base speed after the ice slow; reset to _Speed when the freeze expires.
	/// </summary>
	public float _FreezeSpeed;
	/// <summary>
	/// _FreezeSpeed further reduced by player and tower holy freeze; RunningUpdate moves at this
	/// speed.
	/// </summary>
	public float _HolyFreezeSpeed;
	/// <summary>
	/// Holy fire damage is scaled by the seconds elapsed since this time.
	/// </summary>
	public float _LastHolyFireDamageCheckTime;
	
	// HP
	public float _MaxHP;			// 최대 HP
	public float _CurHP;			// 현재 HP
	
	// 몬스터가 가지고 있는 정보
	public int _MP;					// MP
	public int _Exp;
	public int _SG;					// Skill Gage
	
	// 저항
	public float _ElecResist;		// 전격 저항력
	/// <summary>
	/// Resistances are stored as fractions (a percent divided by 100), raised to 0 if negative, and
	/// capped at 1 when damage is applied.
	/// </summary>
	public float _FireResist;		// 화염 저항력
	public float _IceResist;		// 냉각 저항력
	public float _WindResist;		// 바람 저항력

	// 프리즈: 플레이어에 의한 Holy Freeze
	public float _HolyFreezeByPlayer;

	/// <summary>
	/// -1 means no freeze effect is playing; SetFreezeDamage only starts a new effect in that case.
	/// </summary>
	public int _FreezeEffIdx			= -1;	// Freeze 효과
	public float _NextFreezeCheckTime;
	
	// Animation
	public AnimationClip _MoveAni;
	public AnimationClip _DeadAni;
	
	/// <summary>
	/// Child found by name in Initialize; the HP bar is placed above it.
	/// </summary>
	public Transform _AttackTargetNode;
	
	// Cache
	public Transform _Trans;
	public Animation _Ani;
	
	public eMonsterState _eState;
	/// <summary>
	/// -1 until SetDead plays the MP effect.
	/// </summary>
	public int _MpEffectID;
	/// <summary>
	/// Set to 1.5 seconds after death; Update stops the MP effect after it.
	/// </summary>
	public float _MpEffRemoveTime;
	public float _RemoveTime;
	public float _UnFreezeTime;
	public GameObject _FreezeObj;
	
	public float _NextDamageEffectAbleTime;
	
	public int _MobSetIndex;	// 이 Monster의 속한 MobSet Index. 시나리오를 구축하기 위해 필요한 값
	public int _WaveNum;		// 이 Monster의 속한 Wave Num. 시나리오를 구축하기 위해 필요한 값
	/// <summary>
	/// Towers dealing holy fire, keyed by their parent tower ID, with at most one entry per ID.
	/// </summary>
	public Dictionary<int, BaseTower> _HolyFireTowers = new Dictionary<int, BaseTower>();

	//////////////////////////////////////////////////////////////
	//	Member function.
	//////////////////////////////////////////////////////////////
	// Path와 Data를 등록한다.
	public bool Initialize(int ID, int MobSet, cWayPointData WayData, MonsterWave Wave, MonsterListDataSetEntity MobData)
	{
		// Cached first because every later step positions and scales through _Trans.
		_Trans					= transform;

		// 시작 위치 설정
		_Path								= WayData;
		// The path needs at least two waypoints: the monster starts on the first and faces the
		// second.
		_Trans.position						= _Path.WayArray[0];
		_Trans.LookAt( _Path.WayArray[1] );

		_Ani									= animation;

		_ID						= ID;
		_CurrPath				= 1;
		
		_FreezeEffIdx			= -1;

		_MpEffectID				= -1;

		_MobSetIndex = MobSet;
		_WaveNum = Wave._WaveNum;
		
		// Integer stats are parsed as double and then truncated toward zero by the cast.
		_Atk					= (int)double.Parse(MobData.cAtt);
		_Speed					= (float)double.Parse(MobData.cSpeed, CultureInfo.InvariantCulture);
		_MaxHP					= (float)double.Parse(MobData.cHP, CultureInfo.InvariantCulture);
		_MP						= (int)double.Parse(MobData.cMP);
		_Exp					= (int)double.Parse(MobData.cExp);
		_SG						= (int)double.Parse(MobData.cSkillGage);
		
		// Data holds resistances as percents, so 25 becomes 0.25.
		_ElecResist				= (float)(double.Parse(MobData.cElecResist, CultureInfo.InvariantCulture) / 100.0);
		_FireResist				= (float)(double.Parse(MobData.cFireResist, CultureInfo.InvariantCulture) / 100.0);
		_IceResist				= (float)(double.Parse(MobData.cIceResist, CultureInfo.InvariantCulture) / 100.0);
		_WindResist				= (float)(double.Parse(MobData.cWindResist, CultureInfo.InvariantCulture) / 100.0);
		
		_AttackTargetNode		= cUtility.FindObjectByName(_Trans, MobData.cAttackTargetNode);
		cUtility.Assert(_AttackTargetNode);

		// Channels are given as 0 to 255 and mapped to 0 to 1; alpha keeps its previous value.
		_Color.r = (float)double.Parse( MobData.cColorR, CultureInfo.InvariantCulture ) / 255.0f;
		_Color.g = (float)double.Parse( MobData.cColorG, CultureInfo.InvariantCulture ) / 255.0f;
		_Color.b = (float)double.Parse( MobData.cColorB, CultureInfo.InvariantCulture ) / 255.0f;
		ChangeObjectColor(_Trans, _Color);
		
		_Scale					= (float)double.Parse(MobData.cScale, CultureInfo.InvariantCulture);

		// Must be set before SetMonster below, which reads localScale.y to place the HP bar.
		_Trans.localScale		= new Vector3(_Scale, _Scale, _Scale);
		
		// Wave factors add percentage points to the base, so a base of 25 with a factor of -40
		// gives -0.15, which is then raised to 0; there is no upper clamp here.
		_ElecResist				+= Wave._ElecResistFactor / 100.0f;
		_FireResist				+= Wave._FireResistFactor / 100.0f;
		_IceResist				+= Wave._IceResistFactor / 100.0f;
		_WindResist				+= Wave._WindResistFactor / 100.0f;
		
		if(_ElecResist < 0.0f)
		{
			_ElecResist = 0.0f;
		}
		if(_FireResist < 0.0f)
		{
			_FireResist = 0.0f;
		}
		if(_IceResist < 0.0f)
		{
			_IceResist = 0.0f;
		}
		if(_WindResist < 0.0f)
		{
			_WindResist = 0.0f;
		}
		
		// Rewards are scaled by the wave and truncated, so an Exp of 15 with a factor of 1.5 gives
		// 22.
		_Exp			= (int)(_Exp * Wave._ExpFactor);
		_SG				= (int)(_SG * Wave._SkillGageFactor);
		_MP				= (int)(_MP * Wave._MPFactor);
		
		_MaxHP			*= Wave._HpFactor;
		_CurHP			= _MaxHP;
		
		_Speed			*= Wave._SpeedFactor;
		// Both derived speeds start at the scaled base, so no slow is in effect.
		_FreezeSpeed	= _Speed;
		_HolyFreezeSpeed = _FreezeSpeed;


		
		// A language not listed leaves _Name unchanged.
		switch(GameManager.s_Inst._Resource._eLanguage)
		{
		case eLanguage.Korea:	_Name = MobData.cNameK;		break;
		case eLanguage.English: _Name = MobData.cNameE;  	break;
        case eLanguage.Chana:   _Name = MobData.cNameC;     break;
        case eLanguage.Japan:   _Name = MobData.cNameJ;     break;
        case eLanguage.Spain:   _Name = MobData.cNameS;     break;
		}
		
		// Animation
		if( !cUtility.IsEmptyXMLString(MobData.cMoveAni) )
		{
			// A clip stays null when its data string is empty, and Update and RunningUpdate then
			// skip that animation.
			_MoveAni			= _Ani.GetClip(MobData.cMoveAni);
		}
		
		if( !cUtility.IsEmptyXMLString(MobData.cDeadAni) )
		{
			_DeadAni			= _Ani.GetClip(MobData.cDeadAni);
		}

		// sound

		_DeadSound				= MobData.cDeadSound;
		// Empty names become string.Empty. Non-empty names are registered with SoundManager so
		// later PlayEffect calls can use them.
		if( cUtility.IsEmptyXMLString(_DeadSound) )
		{
			_DeadSound = string.Empty;
		}
		else
		{
			SoundManager.s_Inst.AddClip(_DeadSound);
		}

		_DamagedSound				= MobData.cDamagedSound;
		if( cUtility.IsEmptyXMLString(_DamagedSound) )
		{
			_DamagedSound = string.Empty;
		}
		else
		{
			SoundManager.s_Inst.AddClip(_DamagedSound);
		}

		// Registered now so that SetDead can play it; a failure here only asserts.
		if( !GameManager.s_Inst._EffectMgr.AddInstance(s_STRING_MPEFFECT) )
		{
			cUtility.Assert(false);
		}

		// The state is Running before the HP bar and effect steps, so a false return below still
		// leaves the monster Running.
		_eState					= eMonsterState.Running;

		
		// HP Bar를 추가한다.
		GameObject		HpBar;
		if (!GameManager.s_Inst._EffectMgr.GetClonedEffect(MonsterManager.s_HPBAR_NAME, out HpBar))
		{
			cUtility.Error("MonsterAI::Initialize - EffectMgr.GetClonedEffect(", MonsterManager.s_HPBAR_NAME, ") Failed!");
			return false;
		}
		
		MonsterHP		ScriptHpBar	= HpBar.GetComponent(typeof(MonsterHP)) as MonsterHP;
		cUtility.Assert(ScriptHpBar);
		// The bar is positioned from the attack node and the height offset, then parented so it
		// follows the monster.
		ScriptHpBar.SetMonster(this, (float)double.Parse(MobData.cHpHeightOffset, CultureInfo.InvariantCulture));
		HpBar.transform.parent	= _Trans;

		
		if( !cUtility.IsEmptyXMLString(MobData.cEffect) )
		{
			GameObject	EffectModel;
			if (!GameManager.s_Inst._EffectMgr.GetClonedEffect(MobData.cEffect, out EffectModel))
			{
				cUtility.Error("MonsterAI::Initialize - EffectMgr.GetClonedEffect(", MobData.cEffect, ") Failed!");
				return false;
			}
			// The optional effect is centred on the monster and scaled uniformly by cEffectScale.
			EffectModel.transform.parent		= _Trans;
			EffectModel.transform.localPosition	= Vector3.zero;
			EffectModel.transform.localRotation	= Quaternion.identity;
			
			Vector3		EffectScale				= Vector3.zero;
			EffectScale.x							= (float)double.Parse(MobData.cEffectScale, CultureInfo.InvariantCulture);
			EffectScale.y							= EffectScale.x;
			EffectScale.z							= EffectScale.x;
			EffectModel.transform.localScale		= EffectScale;
		}

		return true;
	} // Initialize
	
	
	/// <summary>
	/// Recursively sets the _Emission color on renderer materials. A child is searched only when
	/// its parent has no renderer, so an object with a renderer stops the descent.
	/// </summary>
	public static void ChangeObjectColor(Transform Obj, Color TargetColor)
	{
		if( null != Obj.renderer )
		{
			Obj.renderer.material.SetColor("_Emission", TargetColor);
			return;
		}
		
		foreach(Transform ChildObj in Obj)
		{
			ChangeObjectColor(ChildObj, TargetColor);
		}

	} // ChangeObjectColor

	public void Update()
	{
		// While the scenario manager is in event mode, all monster behaviour pauses, including the
		// death timer.
		if( null != GameManager.s_Inst._ScenarioMgr )
		{
			if( GameManager.s_Inst._ScenarioMgr._IsEventMode )
			{
				// Event
				return;
			}
		}
		
		switch(_eState)
		{
		// Idle is entered on reaching the destination and does nothing more.
		case eMonsterState.Idle:
			break;
		case eMonsterState.Running:
			RunningUpdate();
			break;
		case eMonsterState.Deaded:
			if(null != _DeadAni)
			{
				_Ani.CrossFade(_DeadAni.name);
			}
			
			if(_RemoveTime < Time.time)
			{
				// 삭제 처리.
				GameManager.s_Inst._MonsterMgr.RemoveMonster(_ID);
			}

			if(_MpEffectID != -1 && _MpEffRemoveTime < Time.time)
			{
				GameManager.s_Inst._EffectMgr.Stop(_MpEffectID);
			}
			break;
		}
	} // Update
	
	/// <summary>
	/// Stops any freeze effect and notifies the manager. It then switches to Idle so RunningUpdate
	/// no longer runs.
	/// </summary>
	private void OnReachedDestination()
	{
		if(_FreezeEffIdx != -1)
		{
			GameManager.s_Inst._EffectMgr.Stop(_FreezeEffIdx);
			_FreezeEffIdx	= -1;
			_FreezeObj		= null;
		}
		
		GameManager.s_Inst._MonsterMgr.MonsterReachedDestinationNotify(_ID, this);
		
		_eState = eMonsterState.Idle;
	}
	
	private void RunningUpdate()
	{
		Vector3		Target	= _Path.WayArray[_CurrPath];
		Vector3		Dir		= Target - _Trans.position;
		
		Dir.Normalize();
		// Turns gradually toward the target instead of snapping.
		_Trans.rotation		= Quaternion.Slerp(_Trans.rotation, Quaternion.LookRotation(Dir), s_ROTATE_SPEED * Time.deltaTime);
		
		// Only yaw is kept, so the monster stays upright even when waypoints differ in height.
		Vector3		Rot		= Vector3.zero;
		Rot.y				= _Trans.eulerAngles.y;
		_Trans.eulerAngles	= Rot;

		// Speed
		Vector3		Forward		= _Trans.forward;

		// Refreshes _HolyFreezeSpeed before it is used for this frame's step.
		CheckFreezeSpeed();
		Forward					= Forward * _HolyFreezeSpeed * Time.deltaTime;
		// The step is scaled by the cosine between the facing and the target direction, clamped to
		// 0..1. Facing 60 degrees off moves half a step, and facing 90 degrees or more off turns
		// in place.
		Vector3		FrameMove	= Forward * Mathf.Clamp01(Vector3.Dot(Dir, _Trans.forward));
		
		_Trans.position			+= FrameMove;
		
		//Move AnimationSpeed Scaling
		if( null != _MoveAni )
		{
			_Ani.CrossFade(_MoveAni.name);
			// Animation rate follows the slowdown, so moving at half speed plays the clip at half
			// rate.
			_Ani[_MoveAni.name].speed = _HolyFreezeSpeed / _Speed;
		}
		
		// The freeze effect is a separate object, so it is moved with the monster every frame.
		if( null != _FreezeObj )
		{
			// 위치를 동기화 시킨다.
			_FreezeObj.transform.position	= _Trans.position;
			_FreezeObj.transform.rotation	= _Trans.rotation;
		}
		
		// Path 감지
		if ((Target - _Trans.position).magnitude < Forward.magnitude)
		{
			// Arrival means the remaining distance is shorter than a full unclamped frame step;
			// snapping to the target prevents overshoot.
			_Trans.position = Target;
			
			++_CurrPath;
			
			// Passing the last index ends the path.
			if(_Path.Size <= _CurrPath)
			{
				OnReachedDestination();
			}
		}
	} // RunningUpdate

	/// <summary>
	/// Damage is Atk times (1 - resist), so Atk 100 with resist 0.3 removes 70 HP. The cap at 1
	/// keeps it from healing. The early return for Deaded keeps SetDead to one call.
	/// </summary>
	public void SetElecDamage(float Atk, int TowerID)
	{
		if(eMonsterState.Deaded == _eState)
		{
			return;
		}
		
		float		AppliedResist	= _ElecResist;
		if(1.0f < AppliedResist)
		{
			AppliedResist			= 1.0f;
		}

		if(0.0f < Atk)
		{
			_CurHP					-= Atk - (Atk * AppliedResist);
		}
		
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
		else
		{
			SoundManager.s_Inst.PlayEffect(_Trans.position, _DamagedSound);
		}
	} // SetElecDamage
	
	/// <summary>
	/// The same formula as SetElecDamage, using _FireResist.
	/// </summary>
	public void SetFireDamage(float Atk, int TowerID)
	{
		if(eMonsterState.Deaded == _eState)
		{
			return;
		}
		
		float		AppliedResist	= _FireResist;
		if(1.0f < AppliedResist)
		{
			AppliedResist			= 1.0f;
		}

		if(0.0f < Atk)
		{
			_CurHP					-= Atk - (Atk * AppliedResist);
		}
		
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
		else
		{
			SoundManager.s_Inst.PlayEffect(_Trans.position, _DamagedSound);
		}
	} // SetFireDamage

	
	/// <summary>
	/// Uses s_MAX_FREEZETIME as the duration.
	/// </summary>
	public bool SetFreezeDamage(float Atk, float FreezeRate, int TowerID)
	{
		return SetFreezeDamage(Atk, FreezeRate, s_MAX_FREEZETIME, TowerID);
	} // SetFreezeDamage
	
	/// <summary>
	/// The applied rate is FreezeRate minus ice resist, capped at 1. For rate 0.6 and resist 0.2
	/// this gives 0.4: damage is Atk times 0.4, speed is 60% of base, and it lasts ContinueTime
	/// times 0.4. Returns false without damage when the monster is dead or the freeze is fully
	/// resisted.
	/// </summary>
	public bool SetFreezeDamage(float Atk, float FreezeRate, float ContinueTime, int TowerID)
	{
		if(eMonsterState.Deaded == _eState)
		{
			return false;
		}
		
		// 데미지
		float		AppliedRate	= FreezeRate - _IceResist;
		if(0.0f >= AppliedRate)
		{
			return false;
		}

		if(1.0f < AppliedRate)
		{
			AppliedRate			= 1.0f;
		}
		
		float		AppliedAtk	= Atk * AppliedRate;
		
		// 프리징
		float		TargetSpeed	= _Speed * (1.0f - AppliedRate);
		// Only an equal or stronger slow replaces the current one and resets its end time; a
		// weaker one still deals damage.
		if(_FreezeSpeed >= TargetSpeed)
		{
			_UnFreezeTime	= Time.time + (ContinueTime * AppliedRate);
			_FreezeSpeed	= TargetSpeed;
		}
		
		_CurHP				-= AppliedAtk;
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
		else
		{
			if(_FreezeEffIdx == -1)
			{
				SetFreezeState(true);
			}

			SoundManager.s_Inst.PlayEffect(_Trans.position, _DamagedSound);
		}
		
		return true;
	} // SetFreezeDamage
	
	/// <summary>
	/// The same formula as SetElecDamage, using _WindResist.
	/// </summary>
	public void SetWindDamage(float Atk, int TowerID)
	{
		if(eMonsterState.Deaded == _eState)
		{
			return;
		}
		
		float		AppliedResist	= _WindResist;
		if(1.0f < AppliedResist)
		{
			AppliedResist			= 1.0f;
		}

		if(0.0f < Atk)
		{
			_CurHP					-= Atk - (Atk * AppliedResist);
		}
		
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
		else
		{
			SoundManager.s_Inst.PlayEffect(_Trans.position, _DamagedSound);
		}
	} // SetWindDamage

	
	/// <summary>
	/// Applies Atk in full, with no resistance.
	/// </summary>
	public void SetNoAttributeDamage(float Atk, int TowerID)
	{
		if(eMonsterState.Deaded == _eState)
		{
			return;
		}

		if(0.0f < Atk)
		{
			_CurHP					-= Atk;
		}
		
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
		else
		{
			SoundManager.s_Inst.PlayEffect(_Trans.position, _DamagedSound);
		}
	} // SetNoAttributeDamage
	
	/// <summary>
	/// Takes effect at the next CheckFreezeSpeed tick.
	/// </summary>
	public void SetHolyFreezeByPlayer(float FreezeRate)
	{
		if(_HolyFreezeByPlayer != FreezeRate)
		{
			_HolyFreezeByPlayer = FreezeRate;
		}
	} // SetHolyFreezeByPlayer
	
	/// <summary>
	/// Returns false if a tower with the same parent ID is already registered. Otherwise it resets
	/// the shared damage timer so the first tick measures from now.
	/// </summary>
	public bool SetHolyFireByTower(BaseTower Tower)
	{
		BaseTower result = null;
		
		if(_HolyFireTowers.TryGetValue(Tower._Parent._TowerID, out result)) return false;
		
		_LastHolyFireDamageCheckTime = Time.time;
		
		_HolyFireTowers.Add(Tower._Parent._TowerID, Tower);
		
		return true;
	}

	/// <summary>
	/// Reports the kill with its rewards, marks the monster Deaded and schedules removal. It then
	/// shows "+MP" at the UI position, plays the death sound and stops the freeze effect.
	/// </summary>
	private void SetDead(int TowerID)
	{
		GameManager.s_Inst.MonsterDeadEvent(TowerID, _ID, _Exp, _MP, _SG);
		_eState			= eMonsterState.Deaded;
		_RemoveTime		= Time.time + s_DEAD_WAITTIME;
		
		GameObject		MpObj;
		GameManager.s_Inst._EffectMgr.Play(s_STRING_MPEFFECT, out MpObj, out _MpEffectID);
		MpObj.transform.position	= cUtility.GetWorldPosToUIPos(_Trans.position);
		Transform MpTextObj			= cUtility.FindObjectByName(MpObj.transform, s_STRING_MPTEXTNAME);
		cUtility.Assert(MpTextObj);

		TextMesh	MpText			= MpTextObj.GetComponent<TextMesh>();
		cUtility.Assert(MpText);
		MpText.text					= "+" + _MP.ToString();
		_MpEffRemoveTime			= Time.time + 1.5f;

		SoundManager.s_Inst.PlayEffect(_Trans.position, _DeadSound);

		SetFreezeState(false);
	}
	
	/// <summary>
	/// true plays the freeze effect at the monster's position; false stops it and clears the
	/// handles.
	/// </summary>
	private void SetFreezeState(bool bFreeze)
	{
		if(bFreeze)
		{
			if( !GameManager.s_Inst._EffectMgr.Play(MonsterManager.s_FREEZE_EFFECT_NAME, out _FreezeObj, out _FreezeEffIdx) )
			{
				cUtility.Error("MonsterAI::RunningUpdate - EffectMgr.Play(", MonsterManager.s_FREEZE_EFFECT_NAME, ") Failed!!");
				return;
			}
			_FreezeObj.transform.position	= _Trans.position;
		}
		else
		{
			if(_FreezeEffIdx != -1)
			{
				GameManager.s_Inst._EffectMgr.Stop(_FreezeEffIdx);
				_FreezeEffIdx	= -1;
				_FreezeObj		= null;
			}
		}
	} // SetFreezeState
	
	/// <summary>
	/// Runs at most once per s_EFFECT_CHECK_INTERVAL. It ends an expired ice freeze, then
	/// multiplies the speed by each holy freeze percent. For example, speed 4 with player 25 and
	/// one tower at 50 gives 4 × 0.75 × 0.5 = 1.5.
	/// </summary>
	private void CheckFreezeSpeed()
	{
		if(_NextFreezeCheckTime >= Time.time) return;
		
		_NextFreezeCheckTime = Time.time + s_EFFECT_CHECK_INTERVAL;
		
		if(_FreezeEffIdx != -1 && _UnFreezeTime < Time.time)
		{
			_FreezeSpeed = _Speed;
			SetFreezeState(false);
		}

		_HolyFreezeSpeed = _FreezeSpeed;
			
		List<BaseTower> removeList = new List<BaseTower>();
		_HolyFreezeSpeed = _FreezeSpeed * (1.0f - (_HolyFreezeByPlayer / 100.0f));
		
		// Elapsed time since the previous tick, so holy fire damage is per second.
		float HolyFireTimeDelta = Time.time - _LastHolyFireDamageCheckTime;
		_LastHolyFireDamageCheckTime = Time.time;
		
		foreach(KeyValuePair<int, BaseTower> data in _HolyFireTowers)
		{
			BaseTower tower = data.Value;
			// 팔린 타워
			if(null == tower._Parent)
			{
				removeList.Add(tower);
				continue;
			}
			
			Vector3 distance = tower._Trans.position - _Trans.position;
			
			// Damage is applied before the range check, so a tower leaving range still deals this
			// last tick.
			SetHolyFireDamage(HolyFireTimeDelta, tower._Stat._CurFireAtk, tower._Parent._TowerID);

			if(distance.magnitude > tower._Stat._Range)
			{
				removeList.Add(tower);
				continue;
			}
			
			_HolyFreezeSpeed = _HolyFreezeSpeed * (1.0f - (tower._Stat._HolyFreeze / 100.0f));
		}
		
		// Removal happens after the loop because a Dictionary can't change during foreach.
		foreach(BaseTower tower in removeList)
		{
			_HolyFireTowers.Remove(tower._Parent._TowerID);
		}
	}
	
	/// <summary>
	/// Deals (Atk times (1 - fire resist)) times TimeDelta. Atk 10, resist 0.2 and 0.2 seconds give
	/// 1.6 HP. Nothing happens at full resistance, and no sound plays.
	/// </summary>
	private void SetHolyFireDamage(float TimeDelta, float Atk, int TowerID)
	{
		if(eMonsterState.Deaded == _eState || 1.0f <= _FireResist)
		{
			return;
		}
		
		float AppliedAtk	= (Atk - (Atk * _FireResist)) * TimeDelta;

		if(0.0f < AppliedAtk)
		{
			_CurHP					-= AppliedAtk;
		}
		
		if(0.0f >= _CurHP)
		{
			SetDead(TowerID);
		}
	}
} // class MonsterAI
