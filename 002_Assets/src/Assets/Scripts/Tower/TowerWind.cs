using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wind tower: it charges WindBullets on a ring around the BulletCharge node and then releases all
/// of them at one target.
/// </summary>
public class TowerWind : BaseTower
{
	public static float s_DEFAULT_WINDPOS_Z			= 0.4f;

	public List<WindBullet> _Bullets				= new List<WindBullet>();
	public float _NextChargeTime					= 0.0f;
	public MonsterAI _TargetMob						= null;
	public Transform _BulletChargeNode				= null;

	public TowerWind()
	{
		_RTTI = eTowerType.Wind;
	}

	/// <summary>
	/// Only bullets still charging are in the list, because released bullets are removed from it in
	/// Attack.
	/// </summary>
	public override void Clear()
	{
		// 만든 총알건 파괴
		foreach( WindBullet Bullet in _Bullets )
			GameObject.Destroy( Bullet.gameObject );
		_Bullets.Clear();
	}

	public override void Update()
	{
		CheckUpgradeAble();
		AniUpdate();

		PlayerSkillApplyUpdate();

		// An attack happens whenever at least one bullet is charged, with no fire-rate wait, so
		// the charge rate sets the pace.
		if(0 < _Bullets.Count)
		{
			// 유저지정 몬스터 추격 상태의 몹을 우선 타겟으로 공격한다.
			// -> 바람 타워의 Update() 에서 공격방식이 틀린다...(총알을 생성됏을때)
			MonsterAI AppointM		= GameManager.s_Inst._MonsterMgr._AppointTarget;
			if( null != AppointM 
				&& AppointM._eState != eMonsterState.Deaded 
				&& IsAttackRangeDistance( AppointM._Trans.position ) )
			{
				_TargetMob = AppointM;
			}
			else
			{
				// Target 몹을 갖고 있고 사망하지 않은 자라면 공격 유효범위 검사
				if( null == _TargetMob 
					|| _TargetMob._eState == eMonsterState.Deaded
					|| !IsAttackRangeDistance( _TargetMob._Trans.position ) )
				{
					_TargetMob = GetAttackRangedMonster();
				}
			}

			if(null != _TargetMob)
				Attack();

		}

		// The charge timer advances even when the ring is full, so a freed slot can wait up to one
		// charge interval.
		if ( _NextChargeTime < Time.time )
		{
			_NextChargeTime		= Time.time + _Stat._CurChargeRate;
			// 최대로 충전할 수 있는 개체수만큼 이미 충전되어있다.
			if ( _Stat._ChargeCnt <= _Bullets.Count )
				return;

			// Bullet 생성
			WindBullet Bullet	= CreateNewBullet( );
			if ( null == Bullet )
				return;
			// Bullet 타워에 부착
			AttachBulletChargeNode( Bullet );
			// sound
			BulletStartSound();
		}
	}

	protected override void StartTower()
	{
		// This node must be found before the first charge, because AttachBulletChargeNode parents
		// every bullet to it.
		_BulletChargeNode	= cUtility.FindObjectByName( _Trans, "BulletCharge" );
		cUtility.Assert ( null != _BulletChargeNode );
	}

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
			_Stat._CurWindAtk		= _Stat._WindAtk;
			_Stat._CurFireRate		= _Stat._FireRate;
			_Stat._CurBulletSpeed	= _Stat._BulletSpeed;
			_Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed;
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
				_Stat._CurFireRate			= _Stat._FireRate * fDelayRate;
				_Stat._CurBulletSpeed		= _Stat._BulletSpeed + ((_Stat._BulletSpeed - ( _Stat._BulletSpeed * fDelayRate)));
				_Stat._CurAttackAniSpeed	= _Stat._AttackAniSpeed * fDelayRate;
				_Stat._CurChargeRate		= _Stat._ChargeRate * fDelayRate;
			}
		}
	}

	private void Attack()
	{
		// 컴포넌트로 추가 돼있는 충전단계의 Bullet(총알)들을 모두 방출한다.
		foreach( WindBullet Bullet in _Bullets )
		{
			Bullet.SetTargetMonster( _TargetMob );
			// Unparenting lets a released bullet move on its own instead of following the tower.
			Bullet.transform.parent = null;
		}

		_Bullets.Clear();

		Vector3 vLook = _TargetMob._Trans.position;
		vLook.y		= _Trans.position.y;
		_Trans.LookAt( vLook );

		// 공격모션,,..
		if ( null != _AttackAni )
		{
			_eState					= eTowerState.Attack;
			_Ani.Rewind( _AttackAni.name );
			_Ani[ _AttackAni.name ].speed = _Stat._CurAttackAniSpeed;
			_AttackAniEndTime		= Time.time + ( _AttackAni.length / _Stat._CurAttackAniSpeed );
		}

		PlayAttackSound();
	}


	/// Foots

	private WindBullet CreateNewBullet()
	{
		GameObject goNewEffect;
		if ( false == GameManager.s_Inst._EffectMgr.GetClonedEffect(_Stat._BulletPrefab, out goNewEffect ) )
		{
			cUtility.Error( "TowerWind::CreateNewBullet - EffectMgr.GetClonedEffect(", _Stat._BulletPrefab, ") Failed!" );
			return null;
		}
		/// 넘겨줄 때마다 공격속도가 달라질 수 있으므로 매번 타워의 증가된 수치가 반영된 공격력을 총알에게 전달한다.
		WindBullet pWindBullet = goNewEffect.AddComponent( typeof( WindBullet ) ) as WindBullet;
		pWindBullet.Initialize( _Parent, _Stat );
		return pWindBullet;

	}

	/// 생성된 총알을 타워에 부착한다.
	private void AttachBulletChargeNode( WindBullet Bullet )
	{
		// 부모를 지정해주지 않으면 부착이 되지 않는다.
		Bullet._Trans.parent					= _BulletChargeNode;
		// 충전 횟수에 따라 회전시킨 좌표계로 연결할 때마다 좌표계 갱신을 한다.
		Vector3 v								= Vector3.zero;
		v.z										+= s_DEFAULT_WINDPOS_Z;

		// Update returns when _ChargeCnt <= _Bullets.Count, so this line is never reached with
		// _ChargeCnt 0. With _ChargeCnt 4, the third bullet (Count 2) sits at 180 degrees.
		float fRot								= (360 / _Stat._ChargeCnt ) * _Bullets.Count;

		Vector3 vAngle							= Vector3.zero;
		vAngle.y								= fRot;
		Quaternion q							= Quaternion.Euler( vAngle );
		// Rotating (0, 0, 0.4) about Y places each bullet on a circle of radius
		// s_DEFAULT_WINDPOS_Z in the node's local space.
		v = q * v;
		Bullet._Trans.localPosition				= v;
		// 타워에 추가!!
		_Bullets.Add( Bullet );
	}

}
