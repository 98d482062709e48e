/*
 * A tower that, once per fire delay, marks every monster in range through SetHolyFireByTower and
 * plays one area effect at its own position instead of firing bullets. Its aura handling touches
 * only fire attack, fire delay, bullet speed and animation speed, and inside the aura only Might
 * is applied.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerVolcano : BaseTower
{
	public static float s_MONSTERFIND_INTERVAL = 0.2f;
	public static float s_VOLCANO_DAMAGEEFFECT_DURATION = 0.5f;
	public static float s_VOLCANO_ATTACKEFFECT_DURATION = 0.4f;

	public float _LastAttackTime = 0.0f;
	public List<MonsterAI> _RangedMonsters = new List<MonsterAI>();

	public TowerVolcano()
	{
		_RTTI = eTowerType.Volcano;
	}

	public override void Clear()
	{ }

	public override void Update()
	{
		CheckUpgradeAble();
		AniUpdate();

		PlayerSkillApplyUpdate();
	
		if (_LastAttackTime + _Stat._CurFireRate > Time.time)
			return;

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
			_Stat._CurFireAtk		= _Stat._FireAtk;
			_Stat._CurFireRate		= _Stat._FireRate;
			_Stat._CurBulletSpeed	= _Stat._BulletSpeed;
			_Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed;
			
			_Stat._CurTotalAtk		=  _Stat._CurFireAtk;
		}
		else
		{
			// 위력 (화산은 화염 속성공격력)
			if ( 0 < _Player._Stat._MightLv )
			{
				_Stat._CurFireAtk		= _Stat._FireAtk * _Player._Stat._MightRate;

				_Stat._CurTotalAtk		= _Stat._CurFireAtk;
			}
		}
	}

	private void Attack()
	{
		List<MonsterAI> Monsters;
		_MonsterMgr.GetMonstersByRange(_Trans.position, _Stat._Range, out Monsters );
		if ( 0 >= Monsters.Count)
		{
			// 근처에 공격시킬 몹이 없다.
			_LastAttackTime		= Time.time;
			_eState				= eTowerState.Idle;
			return;
		}

		// Every monster in range gets the mark, with no _MultiTarget limit.
		foreach ( MonsterAI Mon in Monsters )
			Mon.SetHolyFireByTower( this );

		//... 빈짬 시간에 이펙트 재생...
		GameManager.s_Inst._EffectMgr.Play(_Trans.position, _Trans.rotation, _Stat._BulletScale, _Stat._BulletPrefab, s_VOLCANO_ATTACKEFFECT_DURATION);

		_LastAttackTime = Time.time;

		// 공격모션,,..
		if ( null != _AttackAni )
		{
			_eState = eTowerState.Attack;
			_Ani[ _AttackAni.name ].speed = _Stat._CurAttackAniSpeed;
			// The clip is not rewound here. The attack state lasts the clip length plus
			// s_MONSTERFIND_INTERVAL, unscaled by animation speed, so a 1.0 s clip gives 1.2 s.
			_AttackAniEndTime = Time.time + ( s_MONSTERFIND_INTERVAL + _AttackAni.length);
		}

		PlayAttackSound();
	}
}
