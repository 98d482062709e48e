/*
 * The tower component on the scene object. Initialize creates or reuses the type-specific
 * BaseTower, places and scales the object on the ground and attaches an optional effect. Start,
 * Update and Clear forward to that BaseTower, and Update skips it entirely while the scenario
 * manager is in event mode.
 */
using UnityEngine;

public class TowerAI : MonoBehaviour
{
    // * 변수 선언부
    public Transform _Trans;
    public BaseTower _Base;
	public int _KillCount = 0;
    public int _TowerID = -1;

    // * 값 설정 함수
    public bool Initialize(TowerStat Stat,
                           eTowerType Ty,
                           Vector3 Pos)
    {
        return Initialize(Stat, Ty, Pos, false);
    }

    public bool Initialize(TowerStat Stat,
                           eTowerType Ty,
                           Vector3 Pos,
                           bool IsReInitialize)
    {
        _Trans = transform;
        // On re-initialization the existing _Base is kept and only given the new stats.
        if (false == IsReInitialize)
        {
            _Base = BaseTower.CreateTowerByType(Ty);
        }
        
        cUtility.Assert(null != _Base);

        if (false == _Base.Initialize(this, Stat))
        {
            _Base = null;
            return false;
        }
        
        _Trans.localScale = Stat._Scale;

        Vector3 NewPos;
        // The tower stands on the height returned for Pos, raised by _YOffset.
        if (false == GameManager.s_Inst._PlayerScript.GetHeightByWorldPosition(Pos, out NewPos, false))
        {
            cUtility.Assert(false);
        }

        NewPos.y += Stat._YOffset;
        _Trans.position = NewPos;
        
        SphereCollider TmpCollider = _Trans.collider as SphereCollider;
        if (null != TmpCollider)
        {
            // Dividing by the scale keeps the world radius near 0.5: with _Scale.x 2 the local
            // radius is 0.25.
            TmpCollider.radius = 0.5f / Stat._Scale.x;
        }
        
        if (null != Stat._Effect && string.Empty != Stat._Effect)
        {
            GameObject NewEffect;
            if (false == GameManager.s_Inst._EffectMgr.GetClonedEffect(Stat._Effect, out NewEffect))
            {
                cUtility.Error("TowerAI::Initialize - _EffectMgr.Play(",
                               Stat._Effect,
                               ") Failed!");
                return false;
            }

            if (null != (NewEffect.particleEmitter))
            {
                NewEffect.particleEmitter.enabled = true;
            }

            // The effect is parented at the tower's origin so it moves with the tower.
            NewEffect.transform.parent = _Trans;
            NewEffect.transform.localPosition = Vector3.zero;
        }

        return true;
    }

    // * 유니티 함수
    public void Start()
    {
        _Base.Start();
    }

    // * 함수
	public void Update()
    {
        // Forwarding stops while event mode is on, so towers neither pick targets nor fire during
        // scenario events.
        if (null != GameManager.s_Inst._ScenarioMgr &&
            GameManager.s_Inst._ScenarioMgr._IsEventMode)
        {
            return;
        }

        _Base.Update();
	}
    
    public void Clear()
    {
        _Base.Clear();
    }
}
