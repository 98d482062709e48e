/*
 * Moves a projectile in a straight line to a fixed world point. On arrival it damages every
 * monster within its damage range with both freeze and non-attribute damage, then destroys itself.
 * Initialize must run before Start, because Start reads _Trans and the sound name that Initialize
 * sets. Start begins the flight sound and Update stops it on impact.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterBullet : MonoBehaviour
{
    // * 변수 선언부
	public Transform _Trans;
    public Vector3 _TargetPos;
    public TowerAI _Tower;
    public int _TowerID;
    public float _Atk;
    public float _IceAtk;
    public float _FreezeRate;
    public float _Speed;
    public float _Range;
    public string _MoveSound = string.Empty;
    public string _MoveSoundStopName = string.Empty;
    public string _AttackSound = string.Empty;

    // * 값 설정 함수
    public bool Initialize(TowerAI Tower,
                           TowerStat Stat,
                           Vector3 TargetPos)
    {
        _Trans = transform;
        _Trans.localScale = Stat._BulletScale;
        _TargetPos = TargetPos;
        Vector3 TowerPos = Tower._Trans.position;
        TowerPos.y += Stat._BulletYOffset;
        _Trans.position = TowerPos;
        // The bullet starts at the tower, raised by _BulletYOffset, and faces the target from
        // there.
        _Trans.rotation = Quaternion.LookRotation(TargetPos - TowerPos);
        _Atk = Stat._CurNoAttributeAtk;
        _IceAtk = Stat._CurIceAtk;
        _FreezeRate = Stat._FreezeRate;
        _Speed = Stat._CurBulletSpeed;
        _Range = Stat._DamageRange;

        _Tower = Tower;
        _TowerID = Tower._TowerID;
        _MoveSound = Stat._BulletRunningSound;
        _AttackSound = Stat._BulletAttackSound;

        return true;
    }
    
    // * 유니티 함수
    public void Start()
    {
        if (string.Empty != _MoveSound)
        {
            _MoveSoundStopName = SoundManager.s_Inst.PlayEffect(_Trans.position,
                                                                _MoveSound);
        }
    }

    public void Update()
    {
        Vector3 Cur2TargetDir = _TargetPos - _Trans.position;
        Cur2TargetDir.Normalize();

        Vector3 ToMove = _Speed * Cur2TargetDir * Time.deltaTime;
        _Trans.position += ToMove;
        _Trans.LookAt(_TargetPos);

        // Arrival is decided after moving: at speed 10 and a 0.02 second frame the step is 0.2, so
        // a remaining gap of 0.15 snaps the bullet onto the target.
        if ((_TargetPos - _Trans.position).magnitude >= ToMove.magnitude)
        {
            return;
        }

        _Trans.position = _TargetPos;

        MonsterManager MobMgr = GameManager.s_Inst._MonsterMgr;
        List<MonsterAI> OutList;
        MobMgr.GetMonstersByRange(_Trans.position, _Range, out OutList);
        // Every monster within _Range of the landing point is hit, and each takes freeze damage
        // before non-attribute damage.
        foreach (MonsterAI KillVictim in OutList)
        {
            KillVictim.SetFreezeDamage(_IceAtk, _FreezeRate, _TowerID);
            KillVictim.SetNoAttributeDamage(_Atk, _TowerID);
        }
        
        // The flight sound is stopped only if Start actually began one.
        if (string.Empty != _MoveSoundStopName)
        {
            SoundManager.s_Inst.StopSound(_MoveSoundStopName);
        }

        if (string.Empty != _AttackSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _AttackSound);
        }

        Destroy(gameObject);
    }
}
