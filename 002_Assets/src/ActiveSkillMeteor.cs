/*
 * Meteor skill with the same touch, pay and cast flow as the ice stone skill, but with a shorter
 * impact delay. On impact it splits _SkillAttack into fire damage and no-attribute damage for each
 * monster in range. The camera shakes at impact rather than at cast. Initialize does not register
 * the effect prefab itself; CachePrefabDatas in the base class registers it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveSkillMeteor : ActiveSkillBase
{
	public static float s_SKILLMETEOR_CONTINUETIME = 1.5f;
	public static float s_SKILLMETEOR_IMPACTTIME = 0.3f;
	/// <summary>
	/// The two ratios sum to 1. With _SkillAttack 100, a monster receives 40 fire and 60
	/// no-attribute damage.
	/// </summary>
	public static float s_METEOR_NONATTRIBUTE_DAMAGE_RATIO = 0.6f;
	public static float s_METEOR_FIRE_DAMAGE_RATIO = 0.4f;

	// MEMBERS
	public Vector3 _TargetPos;

	public ActiveSkillMeteor( Player PlayerScript )
	{
		_PlayerScript = PlayerScript;
		_RTTI = eSkillType.Meteor;
	}

	public override void Initialize( object Data )
	{
		_eState = eSkillSequence.WaitInput;


		// Data must be a SkillMeteorData, or the cast throws.
		SkillMeteorData SkillMeteorData = (SkillMeteorData)Data;

		_SkillRange = SkillMeteorData.SkillRange;
		_SkillAttack = SkillMeteorData.SkillAttack;
		_SkillReqSG = SkillMeteorData.SkillGageReq;
		_CurrAni = _PlayerScript._Stat._PlayerIdle;
	}

	public override void Update()
	{
		switch( _eState )
		{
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

		// Not enough gauge finishes the skill use at once and leaves the gauge untouched.
		if( _PlayerScript._Stat._CurrSG < _SkillReqSG )
		{
			GameManager.s_Inst.ActiveSkillUseComplete();
			return;
		}
		_PlayerScript._Stat._CurrSG -= _SkillReqSG;

		_eState = eSkillSequence.Casting;
		// Damage lands 0.3 seconds after the touch, while the effect lasts 1.5 seconds.
		_CastEndTime = s_SKILLMETEOR_IMPACTTIME + Time.time;
		_CurrAni = _PlayerScript._Stat._PlayerSkillMeteor;
		_PlayerScript._Trans.LookAt( _TargetPos );

		if( !GameManager.s_Inst._EffectMgr.Play( _TargetPos, Quaternion.identity, s_SKILLMETEOR_PREFAB, s_SKILLMETEOR_CONTINUETIME ) )
		{
			cUtility.Error( "ActiveSkillMeteor::WaitInputUpdate - EffectMgr.Play(", s_SKILLMETEOR_PREFAB, " Failed!" );
		}
		PlaySound( _TargetPos, s_METEOR_START_SOUND );
		PlaySound( _PlayerScript._Trans.position, s_METEOR_START_PLAYER_SOUND );
	}

	public void CastingUpdate()
	{
		if( _CastEndTime <= Time.time ) // 끝났다!
		{
			List<MonsterAI> cMonsterList;
			GameManager.s_Inst._MonsterMgr.GetMonstersByRange( _TargetPos, _SkillRange, out cMonsterList );

			foreach( MonsterAI monster in cMonsterList )
			{
				monster.SetFireDamage( _SkillAttack * s_METEOR_FIRE_DAMAGE_RATIO, -1 );
				// Both hits are applied to each monster in the same frame, fire first.
				monster.SetNoAttributeDamage( _SkillAttack * s_METEOR_NONATTRIBUTE_DAMAGE_RATIO, -1 );
			}

			PlaySound( _TargetPos, s_METEOR_IMPACT_SOUND );

			// 끝나는 시간에 쉐이킹 한번 CENTER 0.3f 정도!
			_eState = eSkillSequence.Damaged;
			// The shake starts in the same frame as the damage, after the state has already moved
			// to Damaged.
			iTween.ShakePosition( GameManager.s_Inst._CameraScript._MainCamTrans.gameObject, new Vector3( 1.0f, 0.3f, 0.3f ), 0.7f );
			
		}
	}

	public void DamageUpdate()
	{
		// Ended is not handled by Update, so the skill stays idle until it is initialized again.
		_eState = eSkillSequence.Ended;
		GameManager.s_Inst.ActiveSkillUseComplete();
	}


}
