/*
 * Ice stone skill that waits for a touch, pays the gauge cost, and plays the effect, start sounds
 * and a camera shake. After a short delay it freeze-damages every monster within range of the
 * touched point. Initialize loads attack, range and cost from SkillIceStoneData, but freeze rate
 * and duration come from that type's static constants. The state moves WaitInput → Casting →
 * Damaged → Ended, and GameManager is notified once the skill finishes or cannot be paid for.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveSkillIceStone : ActiveSkillBase
{
	/// <summary>
	/// Lifetime passed to EffectMgr.Play. It is longer than the impact delay, so the visual keeps
	/// playing after the damage is dealt.
	/// </summary>
	public static float s_SKILLICESTONE_CONTINUETIME = 2.1f;
	/// <summary>
	/// Delay from accepted touch to damage: a touch at Time.time 10.0 deals damage on the first
	/// Update at or after 10.47.
	/// </summary>
	public static float s_SKILLICESTONE_IMPACTTIME = 0.47f;
	

	//MEMBERs
	public float _SkillFreezeRate;
	public float _SkillFreezeDuration;
	public Vector3 _TargetPos;

	public ActiveSkillIceStone( Player PlayerScript )
	{
		_PlayerScript = PlayerScript;
		_RTTI = eSkillType.IceStone;
	}

	public override void Initialize( object Data )
	{

		if( !GameManager.s_Inst._EffectMgr.AddInstance( s_SKILLICESTONE_PREFAB ) )
		{
			cUtility.Error( "ActiveSkillMeteor::Initialize - ", s_SKILLICESTONE_PREFAB, "AddInstance Failed!" );
		}

		_eState = eSkillSequence.WaitInput;

		// Data must be a SkillIceStoneData; any other type throws at this cast.
		SkillIceStoneData IceStoneData = (SkillIceStoneData)Data;

		_SkillAttack = IceStoneData.SkillAttack;
		_SkillRange = IceStoneData.SkillRange;
		_SkillReqSG = IceStoneData.SkillGageReq;
		_SkillFreezeDuration = SkillIceStoneData.s_FREEZETIME;
		_SkillFreezeRate = SkillIceStoneData.s_FREEZERATE;

		_CurrAni = _PlayerScript._Stat._PlayerIdle;
	}

	public override void Update()
	{
		switch( _eState )
		{
			// Touches are not read here; WaitInputUpdate calls InputCheck in this state instead.
			case eSkillSequence.WaitInput:
				break;
			case eSkillSequence.Casting:
				CastingUpdate();
				break;
			case eSkillSequence.Damaged:
				DamageUpdate();
				break;
		}
	}

	protected override void InputCheck()
	{

		if( !GetTouchedWorldPos( out _TargetPos ) )
		{
			return;
		}

		// With too little gauge, the skill use ends at once without spending anything, and the
		// state stays WaitInput.
		if( _PlayerScript._Stat._CurrSG < _SkillReqSG )
		{
			GameManager.s_Inst.ActiveSkillUseComplete();
			return;
		}
		// Example: with _CurrSG 50 and a cost of 30, the player is left with 20 before casting
		// begins.
		_PlayerScript._Stat._CurrSG -= _SkillReqSG;


		_eState = eSkillSequence.Casting;
		_CastEndTime = s_SKILLICESTONE_IMPACTTIME + Time.time;
		_CurrAni = _PlayerScript._Stat._PlayerSkillMeteor;
		_PlayerScript._Trans.LookAt( _TargetPos );

		if( !GameManager.s_Inst._EffectMgr.Play( _TargetPos, Quaternion.identity, s_SKILLICESTONE_PREFAB, s_SKILLICESTONE_CONTINUETIME ) )
		{
			cUtility.Error( "ActiveSkillMeteor::WaitInputUpdate - EffectMgr.Play(", s_SKILLICESTONE_PREFAB, " Failed!" );
		}

		PlaySound( _TargetPos,  s_ICESTONE_START_SOUND );
		PlaySound( _PlayerScript._Trans.position, s_ICESTONE_START_PLAYER_SOUND );
		iTween.ShakePosition( GameManager.s_Inst._CameraScript._MainCamTrans.gameObject, new Vector3( 0.0f, 0.5f, 0.0f ), 0.7f );
	}

	public void CastingUpdate()
	{
		// Runs once at the first frame past the deadline, because the state change below stops
		// later frames from entering.
		if( _CastEndTime <= Time.time ) // 끝났다!
		{
			List<MonsterAI> cMonsterList;
			GameManager.s_Inst._MonsterMgr.GetMonstersByRange( _TargetPos, _SkillRange, out cMonsterList );

			foreach( MonsterAI monster in cMonsterList )
			{
				monster.SetFreezeDamage( _SkillAttack, _SkillFreezeRate, _SkillFreezeDuration, -1 );
			}
			PlaySound( _TargetPos,  s_ICESTONE_IMPACT_SOUND );

			// Damaged makes the next Update call DamageUpdate, so completion comes one frame after
			// the impact.
			_eState = eSkillSequence.Damaged;

		}
	}

	public void DamageUpdate()
	{
		// Ended has no case in Update, so later calls do nothing.
		_eState = eSkillSequence.Ended;
		GameManager.s_Inst.ActiveSkillUseComplete();
	}


}
