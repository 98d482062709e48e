/*
 * Homing projectile that flies from a tower toward one monster and deals non-attribute damage on
 * arrival. Initialize must be called right after instantiation to set position, facing, target,
 * damage and sounds. Start then begins the move sound, and Update steers each frame until the
 * target disappears or is reached, destroying the bullet object in both cases.
 */
using UnityEngine;

public class EarthBullet : MonoBehaviour
{
    public Transform               _Trans;

    public MonsterAI               _Target;
    public MonsterManager          _MonsterMgr;

    public TowerAI                 _Tower;
    public int                     _TowerID;
    public int                     _TargetID;

    public float                   _Atk;
    public float                   _Speed;

    public static float            s_EARTH_DAMAGEEFFECT_DURATION = 0.5f;


    public string                  _MoveSound = string.Empty;
    public string                  _MoveSoundStopName = string.Empty;
    public string                  _AttackSound = string.Empty;

    /// <summary>
    /// Reads _NoAttributeAtk and _BulletSpeed from the stat. The bullet spawns _BulletYOffset above
    /// the tower, facing the target's attack node.
    /// </summary>
    public bool Initialize(TowerAI Tower, TowerStat Stat, MonsterAI Target)
    {
        _MonsterMgr = GameManager.s_Inst._MonsterMgr;

        _Trans = transform;
        _Trans.localScale = Stat._BulletScale;

        Vector3 Pos = Tower._Trans.position;
        Pos.y += Stat._BulletYOffset;
        _Trans.position = Pos;

        _Trans.rotation = Quaternion.LookRotation(Target._AttackTargetNode.position - Pos);

        _Target = Target;
        // The ID is kept so Update can check that the monster is still registered before touching
        // _Target.
        _TargetID = Target._ID;

        _Atk = Stat._NoAttributeAtk;
        _Speed = Stat._BulletSpeed;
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
        // If the target is gone, stop the move sound and destroy the bullet without dealing
        // damage.
        if(false ==  _MonsterMgr.IsExistMonster(_TargetID))
        {
            if(string.Empty != _MoveSoundStopName)
            {
                SoundManager.s_Inst.StopSound(_MoveSoundStopName);
            }

            Destroy(this.gameObject);
            return;
        }

        Vector3 Direction = _Target._AttackTargetNode.position - _Trans.position;
        Direction.Normalize();

        Vector3 MoveVec = _Speed * Direction * Time.deltaTime;

        _Trans.position += MoveVec;
        _Trans.LookAt(_Target._AttackTargetNode.position);

        // The bullet arrives when the remaining distance is shorter than this frame's step.
        // Example: speed 10 and deltaTime 0.02 give a 0.2 step, so 0.15 left counts as a hit.
        if( (_Target._AttackTargetNode.position - _Trans.position).magnitude  < MoveVec.magnitude) 
        {
            // Snaps to the monster's root transform rather than the attack node it steered toward;
            // the sound and effect play there.
            _Trans.position = _Target._Trans.position;

            if(string.Empty != _MoveSoundStopName)
            {
                SoundManager.s_Inst.StopSound(_MoveSoundStopName);
            }

            if(string.Empty != _AttackSound)
            {
                SoundManager.s_Inst.PlayEffect(_Trans.position, _AttackSound);
            }

            _Target.SetNoAttributeDamage(_Atk , _TowerID);
            // Unlike the other bullets, this ignores _NextDamageEffectAbleTime. Every earth hit
            // plays its effect and pushes the stamp 0.5 s ahead, which also holds back other
            // bullets' effects on this monster for that long.
            _Target._NextDamageEffectAbleTime = Time.time + s_EARTH_DAMAGEEFFECT_DURATION;

            if(false == GameManager.s_Inst._EffectMgr.Play(_Trans.position, Quaternion.identity , TowerManager.s_EARTH_DAMAGEEFFECT , s_EARTH_DAMAGEEFFECT_DURATION ) )
            {
                cUtility.Error("EarthBullet::Update - EffectMgr.Play(" , TowerManager.s_EARTH_DAMAGEEFFECT , ") Failed!");
            }

            Destroy(this.gameObject);
            return;
        }
    }
}
