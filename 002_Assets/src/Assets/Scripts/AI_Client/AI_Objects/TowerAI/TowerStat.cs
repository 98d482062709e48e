/*
 * Holds one tower's settings loaded from a data row, together with the live values the towers
 * read. Initialize parses the row's text fields into numbers, vectors and a color, and registers
 * the bullet, effect and sound assets with the effect and sound managers. It returns false as soon
 * as an effect registration fails. Each _Cur field starts equal to its base field. The tower skill
 * code later rewrites the _Cur copies and resets them from the base fields, and bullets copy the
 * _Cur values at launch.
 */
using UnityEngine;
using System.Globalization;

public class TowerStat
{
    // * 변수 선언부
    public eTowerType _Type = eTowerType.Error;
    /// <summary>
    /// Scale applied to each bullet's transform when the bullet is initialized.
    /// </summary>
    public Vector3 _BulletScale;
    public Vector3 _Scale;
    public Color _Color;
    public string _ObjName;
    public string _NameByLanguage;
    public string _PrefabName;
    public string _BulletPrefab;
    public int _RequireKill;
    public string _Effect;
    /// <summary>
    /// Tower type read from the row's change-race column; it stays Error until Initialize runs.
    /// </summary>
    public eTowerType _RaceChangeType = eTowerType.Error;
    
    public string _UpgradeSound;
    public string _StartUpSound;
	public string _SellSound;
    public string _IdleWaitSound;
    public string _AttackSound;

    public string _BulletStartSound;
    public string _BulletRunningSound;
    public string _BulletAttackSound;

    // * 애니메이션
    public string _IdleAni = string.Empty;
    public string _AttackAni = string.Empty;
    public float _AttackAniSpeed;
    /// <summary>
    /// Live animation speed, which the tower code scales by the haste rate and divides clip lengths
    /// by.
    /// </summary>
    public float _CurAttackAniSpeed;
    
    // * 원본
    public int _Level;
    public int _MpCost;
    public int _ChargeCnt;
    public float _NoAttributeAtk;
    public float _CurNoAttributeAtk;
    public float _ElecAtk;
    public float _CurElecAtk;
    public float _FireAtk;
    public float _CurFireAtk;
    public float _IceAtk;
    public float _CurIceAtk;
    public float _WindAtk;
    public float _CurWindAtk;
    public float _TotalAtk;
    /// <summary>
    /// Live total attack; the towers set it to their own element's live attack alone, not to the
    /// five-way sum.
    /// </summary>
    public float _CurTotalAtk;
    public float _HolyFreeze;
    public int _MultiTarget;
    public int _WarpCount;
    public float _Range;
    public float _FireRate;
    public float _CurFireRate;
    public float _YOffset;
    public float _BulletYOffset;
    /// <summary>
    /// Read from the row's charge delay column.
    /// </summary>
    public float _ChargeRate;
    public float _CurChargeRate;
    public float _BulletSpeed;
    public float _CurBulletSpeed;
    /// <summary>
    /// Fraction passed with freeze damage by the ice tower and the water bullet.
    /// </summary>
    public float _FreezeRate;
    public float _DamageRange;

    // * 생성자/파괴자
    public TowerStat() { }
    
    // * 값 설정 함수
    public bool Initialize(TowerListDataSetEntity Data)
    {
        // Integer fields are parsed as doubles and truncated by the cast, so "3.0" gives 3 and
        // "2.7" gives 2.
        _Type = (eTowerType)(int)double.Parse(Data.cType);
        _ObjName = Data.cNameE;
        // Only the five listed languages set _NameByLanguage; any other value leaves it as it was.
        switch (GameManager.s_Inst._Resource._eLanguage)
        {
        case eLanguage.English:
            _NameByLanguage = Data.cNameE; break;
        case eLanguage.Korea:
            _NameByLanguage = Data.cNameK; break;
        case eLanguage.Chana:
            _NameByLanguage = Data.cNameC; break;
        case eLanguage.Japan:
            _NameByLanguage = Data.cNameJ; break;
        case eLanguage.Spain:
            _NameByLanguage = Data.cNameS; break;
        }

        _PrefabName = Data.cPrefabName;

        _Level = (int)double.Parse(Data.cLevel);
        _MpCost = (int)double.Parse(Data.cMPCost);
        _ChargeCnt = (int)double.Parse(Data.cCharge);
        _NoAttributeAtk = float.Parse(Data.cNonAttributeAtk, CultureInfo.InvariantCulture);
        // Every _Cur copy starts equal to its base, so a tower with no active skill fires with the
        // loaded values.
        _CurNoAttributeAtk = _NoAttributeAtk;
        _ElecAtk = float.Parse(Data.cElecAtk, CultureInfo.InvariantCulture);
        _CurElecAtk = _ElecAtk;
        _FireAtk = float.Parse(Data.cFireAtk, CultureInfo.InvariantCulture);
        _CurFireAtk = _FireAtk;
        _IceAtk = float.Parse(Data.cIceAtk, CultureInfo.InvariantCulture);
        _CurIceAtk = _IceAtk;
        _WindAtk = float.Parse(Data.cWindAtk, CultureInfo.InvariantCulture);
        _CurWindAtk = _WindAtk;
        // The base total is the sum of all five attack kinds: 5 non-attribute plus 20 fire gives
        // 25.
        _TotalAtk = _NoAttributeAtk + _ElecAtk + _FireAtk + _IceAtk + _WindAtk;
        _CurTotalAtk = _TotalAtk;
        _HolyFreeze = float.Parse(Data.cHolyFreeze, CultureInfo.InvariantCulture);
        _MultiTarget = (int)double.Parse(Data.cMultiTarget);
        _WarpCount = (int)double.Parse(Data.cWarp);
        _Range = float.Parse(Data.cRange, CultureInfo.InvariantCulture);
        _FireRate = float.Parse(Data.cFireRate, CultureInfo.InvariantCulture);
        _CurFireRate = _FireRate;
        _ChargeRate = float.Parse(Data.cChargeDelay, CultureInfo.InvariantCulture);
        _CurChargeRate = _ChargeRate;
        _YOffset = float.Parse(Data.cYoffset, CultureInfo.InvariantCulture);
        _BulletYOffset = float.Parse(Data.cBulletPosY, CultureInfo.InvariantCulture);
        _BulletSpeed = float.Parse(Data.cBulletSpeed, CultureInfo.InvariantCulture);
        _CurBulletSpeed = _BulletSpeed;
        // Alpha is given in percent and the color channels in 0 to 255: alpha 50 becomes 0.5 and
        // red 255 becomes 1.0.
        _Color.a = float.Parse(Data.cAlpha, CultureInfo.InvariantCulture) / 100.0f;
        _Color.r = float.Parse(Data.cColorR, CultureInfo.InvariantCulture) / 255.0f;
        _Color.g = float.Parse(Data.cColorG, CultureInfo.InvariantCulture) / 255.0f;
        _Color.b = float.Parse(Data.cColorB, CultureInfo.InvariantCulture) / 255.0f;
        // A row value of 30 becomes a freeze fraction of 0.3.
        _FreezeRate = float.Parse(Data.cFreeze, CultureInfo.InvariantCulture) / 100.0f;
        _DamageRange = float.Parse(Data.cDamageRange, CultureInfo.InvariantCulture);
        
        _BulletScale.x = float.Parse(Data.cBulletScaleX, CultureInfo.InvariantCulture);
        _BulletScale.y = float.Parse(Data.cBulletScaleY, CultureInfo.InvariantCulture);
        _BulletScale.z = float.Parse(Data.cBulletScaleZ, CultureInfo.InvariantCulture);

        _Scale.x = float.Parse(Data.cScaleX, CultureInfo.InvariantCulture);
        _Scale.y = float.Parse(Data.cScaleY, CultureInfo.InvariantCulture);
        _Scale.z = float.Parse(Data.cScaleZ, CultureInfo.InvariantCulture);

        _BulletPrefab = Data.cPrefabBullet;
        // The bullet prefab is registered with the effect manager here so that towers can later
        // clone it through GetClonedEffect; on failure Initialize stops and leaves the later
        // fields unset.
        if (false == GameManager.s_Inst._EffectMgr.AddInstance(_BulletPrefab))
        {
            cUtility.Error("TowerStat::Initialize - _EffectMgr.AddInstance(",
                           _BulletPrefab,
                           ") Failed!");
            return false;
        }

        // An empty effect is stored as string.Empty, which TowerAI.Initialize treats as no effect.
        if (true == cUtility.IsEmptyXMLString(Data.cEffect))
        {
            _Effect = string.Empty;
        }
        else
        {
            if (false == GameManager.s_Inst._EffectMgr.AddInstance(Data.cEffect))
            {
                cUtility.Error("TowerStat::Initialize - _EffectMgr.AddInstance(",
                               Data.cEffect,
                               ") Failed!");
                return false;
            }

            _Effect = Data.cEffect;
        }

        _RaceChangeType = (eTowerType)(int)double.Parse(Data.cChangeTowerRace);

        _RequireKill = (int)double.Parse(Data.cRequireKill);

        // When the row has no value, the animation names keep their string.Empty defaults.
        if (false == cUtility.IsEmptyXMLString(Data.cIdleAni))
        {
            _IdleAni = Data.cIdleAni;
        }

        if (false == cUtility.IsEmptyXMLString(Data.cAttackAni))
        {
            _AttackAni = Data.cAttackAni;
        }

        // The towers divide the clip length by the live speed, so a zero here puts the attack end
        // time at infinity.
        _AttackAniSpeed = float.Parse(Data.cAttackAniSpeed, CultureInfo.InvariantCulture);
        _CurAttackAniSpeed = _AttackAniSpeed;

        // Each sound name is either set to string.Empty when the row leaves it empty, or
        // registered as a clip with the sound manager; the bullets compare against string.Empty to
        // decide whether to play or stop a sound.
        _UpgradeSound = Data.cUpgradeSound;        
        if (true == cUtility.IsEmptyXMLString(_UpgradeSound))
        {
            _UpgradeSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_UpgradeSound);
        }

        _StartUpSound = Data.cStartUpSound;
        if (true == cUtility.IsEmptyXMLString(_StartUpSound))
        {
            _StartUpSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_StartUpSound);
        }

        _SellSound = Data.cSellSound;
        if (true == cUtility.IsEmptyXMLString(_SellSound))
        {
            _SellSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_SellSound);
        }

        _IdleWaitSound = Data.cIdleWaitSound;
        if (true == cUtility.IsEmptyXMLString(_IdleWaitSound))
        {
            _IdleWaitSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_IdleWaitSound);
        }

        _AttackSound = Data.cAttackSound;
        if (true == cUtility.IsEmptyXMLString(_AttackSound))
        {
            _AttackSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_AttackSound);
        }

        _BulletStartSound = Data.cBulletStartSound;
        if (true == cUtility.IsEmptyXMLString(_BulletStartSound))
        {
            _BulletStartSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_BulletStartSound);
        }

        _BulletRunningSound = Data.cBulletRunningSound;
        if (true == cUtility.IsEmptyXMLString(_BulletRunningSound))
        {
            _BulletRunningSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_BulletRunningSound);
        }

        _BulletAttackSound = Data.cBulletAttackSound;
        if (true == cUtility.IsEmptyXMLString(_BulletAttackSound))
        {
            _BulletAttackSound = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_BulletAttackSound);
        }

        // Only the bullet prefab and effect registrations can make Initialize return false.
        return true;
    }
}
