/*
 * A homing projectile that does nothing until SetTargetMonster arms it; after that it chases the
 * monster's attack target node each frame. If the target is no longer alive by ID, it retargets to
 * the first living monster within s_WIND_SEARCHRANGE, or destroys itself when none is found. On
 * reaching the target it applies wind damage and destroys itself. The hit effect plays at most
 * once per s_WIND_DAMAGEEFFECT_DURATION for that monster. Initialize must come before
 * SetTargetMonster, which uses _Trans.
 */
using UnityEngine;

public class WindBullet : MonoBehaviour
{
    // * 변수 선언부
    public Transform _Trans;
    public MonsterAI _Target;
    public MonsterManager _MonsterMgr;
    public TowerAI _Tower;
    public int _TowerID;
    /// <summary>
    /// Kept apart from _Target so that liveness is checked through the manager by ID rather than
    /// through the monster object.
    /// </summary>
    public int _TargetID;
    public float _Atk;
    public float _Speed;
    public bool _IsAttacking;
    public string _MoveSound = string.Empty;
    public string _MoveSoundStopName = string.Empty;
    public string _AttackSound = string.Empty;
    public static float s_WIND_SEARCHRANGE = 6.0f;
    public static float s_WIND_DAMAGEEFFECT_DURATION = 0.5f;

    // * 값 설정 함수
    public bool Initialize(TowerAI Tower, TowerStat Stat)
    {
        _MonsterMgr = GameManager.s_Inst._MonsterMgr;
        _Trans = transform;
        _Trans.localScale = Stat._BulletScale;
        
        Vector3 TowerPos = Tower._Trans.position;
        TowerPos.y += Stat._BulletYOffset;
        _Trans.position = TowerPos;
        
        _Atk = Stat._CurWindAtk;
        _Speed = Stat._CurBulletSpeed;
        
        _Tower = Tower;
        _TowerID = Tower._TowerID;
        _MoveSound = Stat._BulletRunningSound;
        _AttackSound = Stat._BulletAttackSound;
        
        return true;
    }
    public void SetTargetMonster(MonsterAI Target)
    {
        _IsAttacking = true;
        // The flight sound starts when the bullet is armed here, not when it is created.
        _Trans.LookAt(Target._AttackTargetNode.position);
        _Target = Target;
        _TargetID = Target._ID;
        if (string.Empty != _MoveSound)
        {
            _MoveSoundStopName = SoundManager.s_Inst.PlayEffect(_Trans.position,
                                                                _MoveSound);
        }
    }
    public void Update()
    {
        if (false == _IsAttacking)
        {
            return;
        }

        // The search walks the manager's monster collection in its own order and takes the first
        // match, not the closest.
        if (false == _MonsterMgr.IsLiveMonster(_TargetID))
        {
            _Target = null;
            foreach (var MonsterPair in _MonsterMgr._Monsters)
            {
                MonsterAI NextTarget = MonsterPair.Value;
                if (eMonsterState.Deaded == NextTarget._eState)
                {
                    continue;
                }

                // A monster exactly at the search range is excluded.
                if (s_WIND_SEARCHRANGE <= (_Trans.position - NextTarget._Trans.position).magnitude)
                {
                    continue;
                }

                _Target = NextTarget;
                _TargetID = NextTarget._ID;
                break;
            }

            if (null == _Target)
            {
                if (string.Empty != _MoveSoundStopName)
                {
                    SoundManager.s_Inst.StopSound(_MoveSoundStopName);
                }

                Destroy(gameObject);
                return;
            }
        }

        Vector3 TargetPos = _Target._AttackTargetNode.position;
        Vector3 Cur2TargetDir = TargetPos - _Trans.position;
        Cur2TargetDir.Normalize();

        Vector3 ToMove = _Speed * Cur2TargetDir * Time.deltaTime;
        _Trans.position += ToMove;
        _Trans.LookAt(TargetPos);

        // The remaining gap is measured to the attack target node, but the bullet is then placed
        // at the monster's own position.
        if ((_Target._AttackTargetNode.position - _Trans.position).magnitude >= ToMove.magnitude)
        {
            return;
        }

        _Trans.position = _Target._Trans.position;

        if (string.Empty != _MoveSoundStopName)
        {
            SoundManager.s_Inst.StopSound(_MoveSoundStopName);
        }

        if (string.Empty != _AttackSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _AttackSound);
        }

        // Damage is applied on every hit; only the visual effect below is throttled.
        _Target.SetWindDamage(_Atk, _TowerID);

        // The throttle is stored on the monster, so all wind bullets share it: at Time.time 5.0
        // with a next allowed time of 4.8, the effect plays and the next one is allowed from 5.5.
        if (_Target._NextDamageEffectAbleTime < Time.time)
        {
            _Target._NextDamageEffectAbleTime 
                = Time.time 
                + s_WIND_DAMAGEEFFECT_DURATION;

            if (false == GameManager.s_Inst._EffectMgr.Play(_Trans.position,
                                                            Quaternion.identity,
                                                            TowerManager.s_WIND_DAMAGEEFFECT,
                                                            s_WIND_DAMAGEEFFECT_DURATION))
            {
                cUtility.Error("WindBullet::Update - EffectMgr.Play(",
                               TowerManager.s_WIND_DAMAGEEFFECT,
                               ") Failed!");
            }
        }
        
        Destroy(gameObject);
    }
}
