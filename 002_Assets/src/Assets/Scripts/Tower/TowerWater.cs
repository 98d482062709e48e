/*
 * A single-target tower that fires one WaterBullet toward a chosen monster's position each time
 * its fire delay has passed. Update picks the target before Attack runs. It prefers the player's
 * appointed target if that target is alive and in range, then the current target if it is still
 * alive and in range, and otherwise takes a fresh pick from GetAttackRangedMonster. Attack relies
 * on _TargetMob being non-null, which that selection ensures.
 */
using UnityEngine;

public class TowerWater : BaseTower
{

	public MonsterAI _TargetMob			= null;
	public float _LastAttackTime		= 0.0f;

	public TowerWater()
	{
		_RTTI = eTowerType.Water;
	}

	public override void Clear()
	{ }

	public override void Update()
	{
		CheckUpgradeAble();
		AniUpdate();

		PlayerSkillApplyUpdate();

		if(_LastAttackTime + _Stat._CurFireRate > Time.time)
			return;

		// 유저지정 몬스터 추격 상태의 몹을 우선 타겟으로 공격한다.
		MonsterAI AppointM		= GameManager.s_Inst._MonsterMgr._AppointTarget;
		if( null != AppointM 
			&& AppointM._eState != eMonsterState.Deaded 
			&& IsAttackRangeDistance( AppointM._Trans.position ) )
		{
			_TargetMob = AppointM;
		}
		else
		{
			// Target 몹을 갖고 있다면 공격 유효범위 검사
			if( null == _TargetMob 
				|| _TargetMob._eState == eMonsterState.Deaded
				|| !IsAttackRangeDistance( _TargetMob._Trans.position ) )
			{
				_TargetMob = null;
				_TargetMob = GetAttackRangedMonster();
				// Without a target, _LastAttackTime is not updated, so the search repeats next
				// frame instead of waiting out the delay.
				if ( null == _TargetMob )
				{
					// 공격할 대상이 없으면 공격동작을 취하지 않는다.
					return;
				}
			}
		}

		Attack();
	}

	protected override void StartTower()
	{ }

	/// 타워들의 Update() 에서 매프레임마다 호출하므로 주의가 필요.
	protected override void PlayerSkillApplyUpdate()
	{
		// 오라 타워 할성화 유무
		if ( 0 >= _Player._Stat._InsiteLv )
			return;

		// 플레이어를 제외한 타워의 능력치 설정
		Vector3 vSub = _Player._Trans.position - _Trans.position;
		if(vSub.magnitude > _Player._Stat._AuraRange)
		{
			_Stat._CurIceAtk		= _Stat._IceAtk;
			_Stat._CurNoAttributeAtk= _Stat._NoAttributeAtk;
			_Stat._CurFireRate		= _Stat._FireRate;
			_Stat._CurBulletSpeed	= _Stat._BulletSpeed;
			_Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed;
			_Stat._CurChargeRate	= _Stat._ChargeRate;
			
			// The total attack is the sum of ice and non-attribute attack, recomputed whenever
			// either one changes.
			_Stat._CurTotalAtk		= _Stat._CurIceAtk + _Stat._CurNoAttributeAtk;
		}
		else
		{
			// 위력
			if ( 0 < _Player._Stat._MightLv )
			{
				_Stat._CurIceAtk		= _Stat._IceAtk * _Player._Stat._MightRate;
				_Stat._CurNoAttributeAtk = _Stat._NoAttributeAtk * _Player._Stat._MightRate;
				
				_Stat._CurTotalAtk		= _Stat._CurIceAtk + _Stat._CurNoAttributeAtk;
			}
			// 가속
			if ( 0 < _Player._Stat._HasteLv )
			{
				float fDelayRate = _Player._Stat._HasteRate;
				_Stat._CurFireRate			= _Stat._FireRate * fDelayRate;
				_Stat._CurBulletSpeed		= _Stat._BulletSpeed + ((_Stat._BulletSpeed - ( _Stat._BulletSpeed * fDelayRate)));
				_Stat._CurAttackAniSpeed	= _Stat._AttackAniSpeed * fDelayRate;
				_Stat._CurChargeRate		= _Stat._ChargeRate * fDelayRate;
			}
		}
	}

	private void Attack()
	{
		GameObject goNewEffect;
		if ( false == GameManager.s_Inst._EffectMgr.GetClonedEffect(_Stat._BulletPrefab, out goNewEffect ) )
		{
			cUtility.Error( "TowerWater::Attack - _EffectMgr.GetClonedEffect(", _Stat._BulletPrefab, ") Failed!" );
			return;
		}

		/// 넘겨줄 때마다 공격속도가 달라질 수 있으므로 매번 타워의 증가된 수치가 반영된 공격력을 총알에게 전달한다.

		WaterBullet pWaterBullet = goNewEffect.AddComponent( typeof( WaterBullet ) ) as WaterBullet;
		// The bullet gets the target's position at launch, not the monster itself.
		if ( false == pWaterBullet.Initialize( _Parent, _Stat, _TargetMob._Trans.position ) )
		{
			cUtility.Error( "TowerWater::Attack - Bullet.Initialize() Failed!" );
			return;
		}


		// The delay restarts only after a bullet was both spawned and initialized; if either step
		// fails, the next frame tries again.
		_LastAttackTime = Time.time;
		Vector3 vLook = _TargetMob._Trans.position;
		vLook.y		= _Trans.position.y;
		_Trans.LookAt( vLook );

		// 공격모션,,..
		if ( null != _AttackAni )
		{
			_eState					= eTowerState.Attack;
			_Ani.Rewind( _AttackAni.name );
			_Ani[ _AttackAni.name ].speed = _Stat._CurAttackAniSpeed;
			// The attack state lasts the clip length divided by the animation speed, so a 1.0 s
			// clip at speed 2 ends after 0.5 s.
			_AttackAniEndTime		= Time.time + ( _AttackAni.length / _Stat._CurAttackAniSpeed );
		}

		PlayAttackSound();
	}
}
