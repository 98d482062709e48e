/*
 * Shared base for all tower behaviours. Initialize connects a tower to its owning TowerAI, its
 * stat row, its Animation component and the global managers. Start then runs the subclass's
 * StartTower, plays the start-up sound and arms the idle-sound timer. Subclasses implement Update,
 * Clear, StartTower and PlayerSkillApplyUpdate, and call the protected helpers from their own
 * update: GetAttackRangedMonster to pick a target, AniUpdate to drive the attack and idle clips,
 * and CheckUpgradeAble to toggle the upgrade-available effect. These helpers share state through
 * public fields, chiefly _eState and several next-allowed-time stamps that throttle per-frame
 * work.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseTower
{
    public TowerAI              _Parent;
    public Player               _Player;

    public Transform            _Trans;

    public AnimationClip        _IdleAni;
    public AnimationClip        _AttackAni;
    public Animation            _Ani;

    public TowerStat            _Stat;

    public MonsterManager       _MonsterMgr;

    /// <summary>
    /// Game time (Time.time) before which GetAttackRangedMonster returns null without scanning.
    /// </summary>
    public float                _NextAttackRangeCheckAbleTime;

    public float                _AttackAniEndTime;

    /// <summary>
    /// Type key CheckUpgradeAble uses to look up the upgrade stat; stays Error unless something
    /// assigns it.
    /// </summary>
    public eTowerType           _RTTI = eTowerType.Error;

    public eTowerState          _eState;
    public float                _NextIdleWaitTime;
    /// <summary>
    /// Scan interval in real seconds; GetAttackRangedMonster divides it by Time.timeScale to turn
    /// it into game time.
    /// </summary>
    public static float         s_ATTACKRANGE_CHECKCOOL = 0.066f;
    public static float         s_IDLEWAITSOUND_INTERVAL = 5.0f;

    /// <summary>
    /// Measured in Time.realtimeSinceStartup, so the upgrade check keeps its 0.1 s rhythm whether
    /// the game is paused or sped up.
    /// </summary>
    public float                _NextUpgradeAbleCheckTime;
    public static float         s_UPGRADEABLECHECK_INTERVAL = 0.1f;
    public static Color         s_RACECHANGEABLE_COLOR = new Color(0.0f,0.0f,0.0f,0.5f);
    /// <summary>
    /// -1 means no upgrade-available effect is playing; any other value is the ID from
    /// EffectManager.Play and is passed to Stop before being reset to -1.
    /// </summary>
    public int                  _CurUpgradeAbleEffectID = -1;
    public static string        s_TOWERUPGRADEABLE_EFFECT = "Effect/TowerUpgradeAble";

    public int                  _WarpCount;


    protected BaseTower()
    {
    }

    /// <summary>
    /// Must run before Start or any helper, and needs Parent._Trans and GameManager.s_Inst already
    /// set up. It returns true on every path; failures only show through asserts.
    /// </summary>
    public bool Initialize(TowerAI Parent, TowerStat Stat)
    {
        _Stat = Stat;
        _Trans = Parent._Trans;
        _Parent = Parent;
        _Player = GameManager.s_Inst._PlayerScript;

        _Ani = cUtility.FindAnimationObject(_Trans);
        _CurUpgradeAbleEffectID = -1;
        _NextAttackRangeCheckAbleTime = 0.0f;
        // Adds rather than assigns, so initializing the same instance twice accumulates the stat's
        // warp count.
        _WarpCount += Stat._WarpCount;

        _MonsterMgr = GameManager.s_Inst._MonsterMgr;

        // A null or empty clip name leaves the clip null, which AniUpdate treats as "do not play
        // this clip".
        if(null != _Stat._IdleAni && 0 < _Stat._IdleAni.Length)
        {
            _IdleAni = _Ani.GetClip(_Stat._IdleAni);
            cUtility.Assert(null != _IdleAni);
        }

        if(null != _Stat._AttackAni && 0 < _Stat._AttackAni.Length)
        {
            _AttackAni = _Ani.GetClip(_Stat._AttackAni);
            cUtility.Assert(null != _AttackAni);
        }

        // Registers the upgrade-available effect with the effect manager so CheckUpgradeAble can
        // later Play it by name.
        if(false == GameManager.s_Inst._EffectMgr.AddInstance(s_TOWERUPGRADEABLE_EFFECT))
        {
            cUtility.Assert(false);
        }
        return true;
    }

    public abstract void Update();
    public abstract void Clear();

    /// <summary>
    /// Subclass setup runs before the start-up sound, and the first idle wait sound is allowed five
    /// seconds after start.
    /// </summary>
    public void Start()
    {
        StartTower();
        PlayStartSound();
        _NextIdleWaitTime = Time.time + s_IDLEWAITSOUND_INTERVAL;
    }

    protected abstract void StartTower();
    protected abstract void PlayerSkillApplyUpdate();

    /// <summary>
    /// Called each frame by subclasses. The attack branch runs only when an attack clip exists;
    /// otherwise the idle clip plays even while _eState is Attack.
    /// </summary>
    protected void AniUpdate()
    {
        if(null != _AttackAni && _eState == eTowerState.Attack)
        {
            _Ani.CrossFade(_AttackAni.name);
            _Ani[_AttackAni.name].speed = _Stat._CurAttackAniSpeed;

            if(_AttackAniEndTime < Time.time)
            {
                // Resetting the idle-sound timer here keeps a wait sound from firing right after
                // an attack ends.
                _eState = eTowerState.Idle;
                _NextIdleWaitTime = Time.time + s_IDLEWAITSOUND_INTERVAL;
            }
        }
        else if(null != _IdleAni)
        {
            _Ani.CrossFade(_IdleAni.name);
            if(_NextIdleWaitTime < Time.time)
            {
                PlayIdleWaitSound();
                _NextIdleWaitTime = Time.time + s_IDLEWAITSOUND_INTERVAL;
            }
        }
    }

    /// <summary>
    /// Shows the upgrade-available effect when the player's MP covers the looked-up cost or a race
    /// change is possible, and stops it when neither holds. It runs at most once per 0.1 real
    /// seconds.
    /// </summary>
    protected void CheckUpgradeAble()
    {
        if(_NextUpgradeAbleCheckTime >= Time.realtimeSinceStartup)
        {
            return;
        }

        _NextUpgradeAbleCheckTime = Time.realtimeSinceStartup + s_UPGRADEABLECHECK_INTERVAL;
        TowerManager _TowerMgr = GameManager.s_Inst._TowerMgr;
        // Looks up the stat for _RTTI at _Stat._Level. A null result means there is no such entry,
        // so any effect still playing is stopped.
        TowerStat NextLevelStat = _TowerMgr.GetTowerStat(_RTTI, _Stat._Level);
        EffectManager _EffectManager = GameManager.s_Inst._EffectMgr;

        if(null == _EffectManager)
        {
            cUtility.Assert(false);
            return;
        }

        if(null == NextLevelStat)
        {
            if(_CurUpgradeAbleEffectID != -1)
            {
                _EffectManager.Stop(_CurUpgradeAbleEffectID);
                _CurUpgradeAbleEffectID = -1;
            }
            return;
        }

        int Mp = GameManager.s_Inst._PlayerScript._Stat._CurrMp;
        bool IsRaceChange = false;
        if(_Stat._RaceChangeType != eTowerType.Error)
        {
            var _RaceStat = GameManager.s_Inst._TowerMgr.GetTowerStat(_Stat._RaceChangeType , _Stat._Level);
            cUtility.Assert(null != _RaceStat);
            // A race change needs both enough MP for the race-change stat's cost and at least
            // _RequireKill kills on the parent TowerAI.
            if(Mp >= _RaceStat._MpCost && _Parent._KillCount >= _Stat._RequireKill)
            {
                IsRaceChange = true;
            }
        }

        // Example: with cost 30, MP 25 and no race change, no effect starts. Once MP reaches 30,
        // the next check plays it, and if MP falls back below 30 the else branch stops it.
        if(_CurUpgradeAbleEffectID == -1)
        {
            if(NextLevelStat._MpCost <= Mp || IsRaceChange == true)
            {
                GameObject AttachedObject;
                if(false == _EffectManager.Play(s_TOWERUPGRADEABLE_EFFECT , out AttachedObject, out _CurUpgradeAbleEffectID) )
                {
                    cUtility.Assert(false);
                    return;
                }
                AttachedObject.transform.position = _Trans.position;
            }
        }
        else
        {
            if(NextLevelStat._MpCost > Mp && IsRaceChange == false)
            {
                _EffectManager.Stop(_CurUpgradeAbleEffectID);
                _CurUpgradeAbleEffectID = -1;
            }
        }
    }

    /// <summary>
    /// Stops the effect so the next CheckUpgradeAble decides again from scratch.
    /// </summary>
    public virtual void OnUpgradeTower()
    {
        if(string.Empty != _Stat._UpgradeSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position , _Stat._UpgradeSound);
        }

        if(_CurUpgradeAbleEffectID != -1)
        {
            GameManager.s_Inst._EffectMgr.Stop(_CurUpgradeAbleEffectID);
            _CurUpgradeAbleEffectID = -1;
        }
    }

    public virtual void PlayStartSound()
    {
        if(string.Empty != _Stat._StartUpSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _Stat._StartUpSound);
        }
    }
    /// <summary>
    /// Also stops the upgrade-available effect, so no effect ID stays playing after the sale.
    /// </summary>
    public virtual void PlaySellSound()
    {
        if(string.Empty != _Stat._SellSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _Stat._SellSound);
        }

        if(_CurUpgradeAbleEffectID != -1)
        {
            GameManager.s_Inst._EffectMgr.Stop(_CurUpgradeAbleEffectID);
            _CurUpgradeAbleEffectID = -1;
        }
    }

    public virtual void PlayAttackSound()
    {
        if(string.Empty != _Stat._AttackSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _Stat._AttackSound);
        }
    }

    public virtual void PlayIdleWaitSound()
    {
        if(string.Empty != _Stat._IdleWaitSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _Stat._IdleWaitSound);
        }
    }

    public virtual void BulletStartSound()
    {
        if(string.Empty != _Stat._BulletStartSound)
        {
            SoundManager.s_Inst.PlayEffect(_Trans.position, _Stat._BulletStartSound);
        }
    }


    /// <summary>
    /// Returns a new tower that is not yet initialized; callers still call Initialize and Start.
    /// Error, or any type without a case, yields null.
    /// </summary>
    public static BaseTower CreateTowerByType(eTowerType Type)
    {
        BaseTower _Tower = null;
        switch(Type)
        {
            case eTowerType.Error:
                cUtility.Assert(false);
                return null;
            case eTowerType.Electronic:
                _Tower = new TowerElec();
                break;
            case eTowerType.Wind:
                _Tower = new TowerWind();
                break;
            case eTowerType.Fire:
                _Tower = new TowerFire();
                break;
            case eTowerType.Ice:
                _Tower = new TowerIce();
                break;
            case eTowerType.Earth:
                _Tower = new TowerEarth();
                break;
            case eTowerType.Storm:
                _Tower = new TowerStorm();
                break;
            case eTowerType.Volcano:
                _Tower = new TowerVolcano();
                break;
            case eTowerType.Water:
                _Tower = new TowerWater();
                break;
        }
            
        cUtility.Assert(null != _Tower);
        return _Tower;
    }

    /// <summary>
    /// Uses full 3D distance and is inclusive: a position exactly _Range away counts as in range.
    /// </summary>
    protected bool IsAttackRangeDistance(Vector3 Pos)
    {
        if((Pos - _Trans.position).magnitude > _Stat._Range)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the first living monster within _Range on the horizontal plane, in the dictionary's
    /// enumeration order, not the nearest one. It returns null while the scan is cooling down.
    /// </summary>
    protected MonsterAI GetAttackRangedMonster()
    {
        // -- 검색 쿨타임..
        if(_NextAttackRangeCheckAbleTime > Time.time)
        {
            return null;
        }

        // Dividing by timeScale keeps the real-time interval fixed: at timeScale 2 the wait is
        // 0.033 game seconds, which is still 0.066 real seconds. At timeScale 0 the stamp is left
        // alone to avoid dividing by zero.
        if(0.0f != Time.timeScale)
        {
            _NextAttackRangeCheckAbleTime = Time.time + s_ATTACKRANGE_CHECKCOOL / Time.timeScale;
        }

        foreach(KeyValuePair<int, MonsterAI> _Pair in _MonsterMgr._Monsters)
        {
            MonsterAI _Monster = _Pair.Value;
            if(_Monster._eState == eMonsterState.Deaded)
            {
                continue;
            }

            Vector3 Dist = _Trans.position - _Monster._Trans.position;
            // Height is ignored, and the test is strict, unlike IsAttackRangeDistance.
            Dist.y = 0;
            if(Dist.magnitude < _Stat._Range)
            {
                return _Monster;
            }
        }
        return null;
    } 
}
