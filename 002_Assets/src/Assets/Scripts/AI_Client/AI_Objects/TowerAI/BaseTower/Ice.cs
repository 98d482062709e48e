/*
 * Drives an ice tower that has no single target. Once its cooldown ends it freezes every monster
 * within its range at once, turns toward the first one found and plays its attack effect at the
 * tower. Aura skills from the player adjust the _Cur stats first each frame, so the freeze damage
 * and cooldown used by Attack include any buffs.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerIce : BaseTower
{
	// * 변수 선언부
    public float _LastAttackTime;
    /// <summary>
    /// How long, in seconds, the area effect played by Attack lasts.
    /// </summary>
    public static float s_ICE_ATTACKEFFECT_DURATION = 0.4f;

    // * 생성자/파괴자
    public TowerIce()
    {
        _RTTI = eTowerType.Ice;
    }
    
    // * 유니티 함수
	public override void Clear()
	{
	}
	public override void Update()
    {
        CheckUpgradeAble();

		// * 공격 표시!
		AniUpdate();

        // * 스킬에 의해서 타워에 변화가 갑니다.
        PlayerSkillApplyUpdate();

		// Unlike the single-target towers there is no target search here; Attack itself finds the
		// victims.
		if (_LastAttackTime + _Stat._CurFireRate > Time.time)
		{
			return;
		}
		
		Attack();
    }
    protected override void StartTower()
    {
    }
    
    // * 함수
    protected override void PlayerSkillApplyUpdate()
    {
        // * 스킬에 타워가 반응한다.
        if (0 >= _Player._Stat._InsiteLv)
        {
            return;
        }

        Vector3 Player2TowerDist = _Player._Trans.position - _Trans.position;
        float Player2TowerDistLen = Player2TowerDist.magnitude;
        // Beyond the aura range all buffs are dropped, and _CurTotalAtk falls back to the ice
        // attack.
        if (_Player._Stat._AuraRange < Player2TowerDistLen)
        {
            _Stat._CurIceAtk = _Stat._IceAtk;
            _Stat._CurFireRate = _Stat._FireRate;
            _Stat._CurBulletSpeed = _Stat._BulletSpeed;
            _Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed;
            _Stat._CurChargeRate = _Stat._ChargeRate;
            _Stat._CurTotalAtk = _Stat._CurIceAtk;
            return;
        }

        if (0 < _Player._Stat._MightLv)
        {
            _Stat._CurIceAtk = _Stat._IceAtk * _Player._Stat._MightRate;
            _Stat._CurTotalAtk = _Stat._CurIceAtk;
        }

        if (0 < _Player._Stat._HasteLv)
        {
            float HasteRate = _Player._Stat._HasteRate;
            _Stat._CurFireRate = _Stat._FireRate * HasteRate;
            _Stat._CurBulletSpeed
                = _Stat._BulletSpeed
                + (_Stat._BulletSpeed - (_Stat._BulletSpeed * HasteRate));
            _Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed * HasteRate;
            _Stat._CurChargeRate = _Stat._ChargeRate * HasteRate;
        }
    }

	private void Attack()
	{
        List<MonsterAI> Victims;

        _MonsterMgr.GetMonstersByRange(_Trans.position, _Stat._Range, out Victims);
        // With nobody in range the cooldown is still restarted, so an idle tower rescans only once
        // per fire-rate period.
        if (0 >= Victims.Count)
        {
            _LastAttackTime = Time.time;
            _eState = eTowerState.Idle;
            return;
        }

        foreach (MonsterAI KillVictim in Victims)
        {
            // Every victim takes the buffed ice attack and the freeze rate; the call's result does
            // not change what happens next.
            if (false == KillVictim.SetFreezeDamage(_Stat._CurIceAtk,
                                                    _Stat._FreezeRate,
                                                    _Parent._TowerID))
            {
                continue;
            }
        }
        
        // The empty case returned above, so Victims holds at least one monster here.
        Vector3 LookPos = Victims[0]._Trans.position;
        LookPos.y = _Trans.position.y;
        _Trans.LookAt(LookPos);

        // The effect spawns at the tower with its rotation after the turn, and lasts
        // s_ICE_ATTACKEFFECT_DURATION.
        GameManager.s_Inst._EffectMgr.Play(_Trans.position, 
                                           _Trans.rotation,
                                           _Stat._BulletScale,
                                           _Stat._BulletPrefab,
                                           s_ICE_ATTACKEFFECT_DURATION);
		_LastAttackTime = Time.time;

        if (null != _AttackAni)
        {
            _eState = eTowerState.Attack;
            _Ani.Rewind(_AttackAni.name);
            _Ani[_AttackAni.name].speed = _Stat._CurAttackAniSpeed;
            _AttackAniEndTime = Time.time + ((_AttackAni.length) / _Stat._CurAttackAniSpeed);
        }

        PlayAttackSound();
    }
}
