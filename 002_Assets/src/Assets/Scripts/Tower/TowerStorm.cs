/*
 * A tower that, each time its fire delay has passed, launches a StormBullet at each of up to
 * _Stat._MultiTarget monsters in range, with the player's appointed target first. Each frame,
 * Update refreshes the upgrade and animation state and applies the player's aura buffs to _Stat
 * before it checks the delay. A shot therefore uses the buffed values of that same frame, and each
 * bullet receives _Stat at launch.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerStorm : BaseTower
{
	public float _LastAttackTime = 0.0f;

	public TowerStorm()
	{
		_RTTI = eTowerType.Storm;
	}

	public override void Clear()
	{ }

	public override void Update()
	{
		CheckUpgradeAble();
		AniUpdate();

		PlayerSkillApplyUpdate();

		// _CurFireRate is a delay in seconds, not shots per second: with 0.8, a shot fired at time
		// 10.0 allows the next one at 10.8 or later.
		if (_LastAttackTime + _Stat._CurFireRate > Time.time)
			return;

		AttackUpdate();
	}

	protected override void StartTower()
	{ }

	protected override void PlayerSkillApplyUpdate()
	{
		if ( 0 < _Player._Stat._InsiteLv  )
		{
			// 플레이어를 제외한 타워의 능력치 설정
			Vector3 vSub = _Player._Trans.position - _Trans.position;
			// Outside the aura, every current stat goes back to its base value. Inside it, only
			// stats whose player skill level is above zero are recomputed, and the others keep
			// whatever they already hold.
			if(vSub.magnitude > _Player._Stat._AuraRange)
			{
				_Stat._CurWindAtk		= _Stat._WindAtk;
				_Stat._CurFireRate		= _Stat._FireRate;
				_Stat._CurBulletSpeed	= _Stat._BulletSpeed;
				_Stat._CurAttackAniSpeed	= _Stat._AttackAniSpeed;
				_Stat._CurChargeRate	= _Stat._ChargeRate;
				_Stat._CurTotalAtk		= _Stat._CurWindAtk;
			}
			else
			{
				// 위력
				if ( 0 < _Player._Stat._MightLv )
				{
					_Stat._CurWindAtk		= _Stat._WindAtk * _Player._Stat._MightRate;
					_Stat._CurTotalAtk		= _Stat._CurWindAtk;
				}
				// 가속
				if ( 0 < _Player._Stat._HasteLv )
				{
					float fDelayRate = _Player._Stat._HasteRate;
					_Stat._CurFireRate		= _Stat._FireRate * fDelayRate;
					// Bullet speed rises as the delay shrinks, equal to base × (2 − rate): a base
					// of 10 with a rate of 0.8 gives 10 + (10 − 8) = 12.
					_Stat._CurBulletSpeed	= _Stat._BulletSpeed + ((_Stat._BulletSpeed - ( _Stat._BulletSpeed * fDelayRate)));
					_Stat._CurAttackAniSpeed	= _Stat._AttackAniSpeed * fDelayRate;
					_Stat._CurChargeRate	= _Stat._ChargeRate * fDelayRate;
				}
			}
		}
	}

	private void AttackUpdate()
	{
		List<MonsterAI> Monsters;
		_MonsterMgr.GetMonstersByRange(_Trans.position, _Stat._Range, out Monsters );
		// With nothing in range, the timer still restarts, so the next search waits a full fire
		// delay.
		if ( 0 >= Monsters.Count)
		{
			// 근처에 공격시킬 몹이 없다.
			_LastAttackTime		= Time.time;
			_eState				= eTowerState.Idle;
			return;
		}

		int nAttackCnt = 0;

		MonsterAI AppointM		= GameManager.s_Inst._MonsterMgr._AppointTarget;
		// The appointed target counts against _MultiTarget even when it is absent from Monsters,
		// and the loop below skips it so it is not hit twice. With _MultiTarget 3, it and the
		// first two other listed monsters are attacked.
		if( null != AppointM 
			&& AppointM._eState != eMonsterState.Deaded 
			&& IsAttackRangeDistance( AppointM._Trans.position ) )
		{
			++nAttackCnt;
			Attack( AppointM );
		}

		int nLoopIdx = 0;
		while ( _Stat._MultiTarget > nAttackCnt )
		{
			// 공격받으려면 링 범위안에 들어와 있는 몬스터중에서만 가능하다.
			if ( Monsters.Count <= nLoopIdx )
				break;

			MonsterAI TargetMob = Monsters[ nLoopIdx ];
			if ( AppointM != TargetMob )
			{
				Attack( TargetMob );
				++nAttackCnt;
			}
			++nLoopIdx;
		}

		// The tower turns toward Monsters[0], which may differ from the appointed target, at its
		// own height so it only yaws.
		Vector3 vLook = Monsters[ 0 ]._Trans.position;
		vLook.y		= _Trans.position.y;
		_Trans.LookAt( vLook );
		_LastAttackTime = Time.time;

		// 공격모션,,..
		if ( null != _AttackAni )
		{
			_eState					= eTowerState.Attack;

			_Ani.Rewind( _AttackAni.name);
			_Ani[ _AttackAni.name ].speed = _Stat._CurAttackAniSpeed;
			_AttackAniEndTime		= Time.time + ( _AttackAni.length / _Stat._CurAttackAniSpeed );
		}

		PlayAttackSound();
	}

	private void Attack( MonsterAI Mob )
	{
		GameObject goNewEffect;
		if ( false == GameManager.s_Inst._EffectMgr.GetClonedEffect(_Stat._BulletPrefab, out goNewEffect ) )
		{
			cUtility.Error( "TowerStrom::Attack - _EffectMgr.GetClonedEffect(", _Stat._BulletPrefab, ") Failed!" );
			return;
		}

		/// 넘겨줄 때마다 공격속도가 달라질 수 있으므로 매번 타워의 증가된 수치가 반영된 공격력을 총알에게 전달한다.
		StormBullet pStormBullet = goNewEffect.AddComponent( typeof( StormBullet ) ) as StormBullet;
		if ( false == pStormBullet.Initialize( _Parent, _Stat, Mob ) )
		{
			cUtility.Error( "TowerStrom::Attack - Bullet.Initialize() Failed!" );
			return;
		}
	}
}
