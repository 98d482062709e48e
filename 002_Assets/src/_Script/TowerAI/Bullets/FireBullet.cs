/*
 * Area projectile that flies in a straight line to a fixed point and damages every monster in
 * range there. It holds no monster reference, so unlike the homing bullets it keeps flying even if
 * the original target dies. Initialize sets position, facing, damage from _CurFireAtk, speed and
 * the blast radius from _DamageRange. Start begins the move sound, and Update moves the bullet and
 * resolves the blast on arrival before destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class FireBullet : MonoBehaviour
{
    public Transform                _Trans;

    public Vector3                  _TargetPos;

    public TowerAI                  _Tower;
    public int                      _TowerID;

    public float                    _Atk;
    public float                    _Speed;
    public float                    _Range;

    public static float             s_FIRE_DAMAGEEFFECT_DURATION = 0.5f;

    public string                   _MoveSound = string.Empty;
    public string                   _MoveSoundStopName = string.Empty;
    public string                   _AttackSound = string.Empty;

    public bool Initialize(TowerAI Tower, TowerStat Stat, Vector3 TargetPos)
    {
        _Trans = transform;
        _Trans.localScale = Stat._BulletScale;

        // Stored as a position, not a monster, so later movement of the target does not change
        // where the blast lands.
        _TargetPos = TargetPos;

        Vector3 Pos = Tower._Trans.position;
        Pos.y += Stat._BulletYOffset;
        _Trans.position = Pos;

        _Trans.rotation = Quaternion.LookRotation(TargetPos - Pos);

        _Atk = Stat._CurFireAtk;
        _Speed = Stat._CurBulletSpeed;
        _Range = Stat._DamageRange;

        _Tower = Tower;
        _TowerID = Tower._TowerID;

        _MoveSound = Stat._BulletRunningSound;
        _AttackSound = Stat._BulletAttackSound;
        return true;
    }

    public void Start()
    {
        if(string.Empty != _MoveSound)
        {
            _MoveSoundStopName = SoundManager.s_Inst.PlayEffect(_Trans.position, _MoveSound);
        }
    }

    public void Update()
    {
        // The target point is fixed, so the path is straight; LookAt keeps the model pointed along
        // it.
        Vector3 Direction = _TargetPos - _Trans.position;
        Direction.Normalize();

        Vector3 MoveVec = _Speed * Direction * Time.deltaTime;

        _Trans.position += MoveVec;
        _Trans.LookAt(_TargetPos);

        // The bullet arrives when the remaining distance is below one step. Example: 0.3 left with
        // speed 12 and deltaTime 0.03 (a 0.36 step) counts as a hit.
        if( (_TargetPos - _Trans.position).magnitude  < MoveVec.magnitude) 
        {
            _Trans.position = _TargetPos;

            List<MonsterAI> MonsterList;

            // The radius is measured from the snapped landing point.
            GameManager.s_Inst._MonsterMgr.GetMonstersByRange(_Trans.position, _Range, out MonsterList);
            foreach(MonsterAI _Monster in MonsterList)
            {
                _Monster.SetFireDamage(_Atk , _TowerID);

                // Every listed monster takes damage. The effect plays at each monster's own
                // position, at most once per 0.5 s per monster.
                if(_Monster._NextDamageEffectAbleTime < Time.time)
                {
                    _Monster._NextDamageEffectAbleTime = Time.time + s_FIRE_DAMAGEEFFECT_DURATION;
                    if(false == GameManager.s_Inst._EffectMgr.Play(_Monster._Trans.position, Quaternion.identity , TowerManager.s_FIRE_DAMAGEEFFECT , s_FIRE_DAMAGEEFFECT_DURATION ) )
                    {
                        cUtility.Error("FireBullet::Update - EffectMgr.Play(" , TowerManager.s_FIRE_DAMAGEEFFECT , ") Failed!");
                    }
                }
            }

            // Sounds are handled after the damage, and the bullet is destroyed in the same frame
            // as the blast.
            if(string.Empty != _MoveSoundStopName)
            {
                SoundManager.s_Inst.StopSound(_MoveSoundStopName);
            }

            if(string.Empty != _AttackSound)
            {
                SoundManager.s_Inst.PlayEffect(_Trans.position, _AttackSound);
            }

            Destroy(this.gameObject);
            return;
        }
    }
}
