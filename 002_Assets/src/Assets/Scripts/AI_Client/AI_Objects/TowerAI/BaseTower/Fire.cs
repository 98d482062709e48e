/*
 * Drives a fire tower in the same per-frame pattern as the other single-target towers: upgrade
 * check, animation update, aura skill buffs on the _Cur stats, cooldown, target selection and a
 * shot. Unlike the towers that hand the monster to their bullet, this one hands FireBullet only
 * the target's position at the moment of firing.
 */
using UnityEngine;

public class TowerFire : BaseTower
{
    // * 변수 선언부
    public MonsterAI _TargetMob;
    public float _LastAttackTime;

    // * 생성자/파괴자
    public TowerFire()
    {
        _RTTI = eTowerType.Fire;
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

        // For example, with _CurFireRate 1.5 and a shot at Time.time 10.0, the next shot can
        // happen once Time.time reaches 11.5; a haste buff shortens this because it scales
        // _CurFireRate.
        if (_LastAttackTime + _Stat._CurFireRate > Time.time)
        {
            return;
        }

        MonsterAI AppointTarget = GameManager.s_Inst._MonsterMgr._AppointTarget;
        // The manager's appointed target overrides this tower's own choice whenever it is alive
        // and within range.
        if ((null != AppointTarget) && 
            (eMonsterState.Deaded != AppointTarget._eState) &&
            IsAttackRangeDistance(AppointTarget._Trans.position))
        {
            _TargetMob = AppointTarget;
        }
        else if ((null == _TargetMob) || 
                 (eMonsterState.Deaded == _TargetMob._eState) ||
                 false == IsAttackRangeDistance(_TargetMob._Trans.position))
        {
            _TargetMob = null;
            _TargetMob = GetAttackRangedMonster();
            if (null == _TargetMob)
            {
                return;
            }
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

        // The aura check measures the full 3D distance from the player to the tower.
        Vector3 Player2TowerDist = _Player._Trans.position - _Trans.position;
        float Player2TowerDistLen = Player2TowerDist.magnitude;
        if (_Player._Stat._AuraRange < Player2TowerDistLen)
        {
            _Stat._CurFireAtk = _Stat._FireAtk;
            _Stat._CurFireRate = _Stat._FireRate;
            _Stat._CurBulletSpeed = _Stat._BulletSpeed;
            _Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed;
            _Stat._CurChargeRate = _Stat._ChargeRate;
            _Stat._CurTotalAtk = _Stat._CurFireAtk;
            return;
        }

        if (0 < _Player._Stat._MightLv)
        {
            // _CurTotalAtk is set to the fire attack alone, not to the sum kept in _TotalAtk.
            _Stat._CurFireAtk = _Stat._FireAtk * _Player._Stat._MightRate; 
            _Stat._CurTotalAtk = _Stat._CurFireAtk;
        }

        if (0 < _Player._Stat._HasteLv)
        {
            float HasteRate = _Player._Stat._HasteRate;
            _Stat._CurFireRate = _Stat._FireRate * HasteRate;
            // With HasteRate below 1 the cooldown shortens and the bullet speeds up by the same
            // fraction: a base speed of 10 at 0.8 becomes 12.
            _Stat._CurBulletSpeed 
                = _Stat._BulletSpeed 
                + (_Stat._BulletSpeed - (_Stat._BulletSpeed * HasteRate));
            _Stat._CurAttackAniSpeed = _Stat._AttackAniSpeed * HasteRate;
            _Stat._CurChargeRate = _Stat._ChargeRate * HasteRate;
        }
    }

    private void Attack()
    {
        GameObject BulletClone;
        if (false == GameManager.s_Inst._EffectMgr.GetClonedEffect(_Stat._BulletPrefab, out BulletClone))
        {
            cUtility.Error("TowerFire::Attack - _EffectMgr.GetClonedEffect(",
                           _Stat._BulletPrefab,
                           ") Failed!");
            return;
        }

        FireBullet Bullet = BulletClone.AddComponent(typeof(FireBullet))
                            as FireBullet;


        // The position is copied now, so the shot flies to where the monster stood when fired, not
        // to where it moves afterwards.
        if (false == Bullet.Initialize(_Parent,
                                       _Stat,
                                       _TargetMob._Trans.position))
        {
            cUtility.Error("TowerFire::Attack - Bullet.Initialize() Failed!");
            return;
        }

        Vector3 LookPos = _TargetMob._Trans.position;
        LookPos.y = _Trans.position.y;
        _Trans.LookAt(LookPos);

        // The cooldown starts only after the bullet was created and initialized; on either failure
        // the tower retries next frame.
        _LastAttackTime = Time.time;
        
        if (null != _AttackAni)
        {
            // The end time divides the clip length by the speed set on the animation, so the two
            // agree: a 1.2 second clip at speed 2 ends in 0.6 seconds.
            _eState = eTowerState.Attack;
            _Ani.Rewind(_AttackAni.name);
            _Ani[_AttackAni.name].speed = _Stat._CurAttackAniSpeed;
            _AttackAniEndTime = Time.time + ((_AttackAni.length) / _Stat._CurAttackAniSpeed);
        }

        PlayAttackSound();
    }
}
