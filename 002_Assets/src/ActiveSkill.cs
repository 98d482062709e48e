/*
 * Abstract base for touch-targeted active skills, plus the static effect and sound paths they use.
 * CachePrefabDatas registers those resources with the effect and sound managers ahead of use. Each
 * subclass fills the shared stat fields in Initialize and drives its own state machine from
 * Update. Input is polled through WaitInputUpdate, which calls the subclass's InputCheck only
 * while the skill is in WaitInput. GetTouchedWorldPos turns one released touch into a world
 * position through the player's ray query.
 */
using UnityEngine;

public abstract class ActiveSkillBase
{
	public static string s_METEOR_START_SOUND = "Sound/Effect/SK_Meteo_START";
	public static string s_METEOR_IMPACT_SOUND = "Sound/Effect/SK_Meteo_IMPACT";
	public static string s_METEOR_START_PLAYER_SOUND = string.Empty;
	public static string s_SKILLMETEOR_PREFAB = "Effect/SK_Meteo";

	public static string s_ICESTONE_START_SOUND = "Sound/Effect/SK_Ice_Stone_START";
	public static string s_ICESTONE_IMPACT_SOUND = "Sound/Effect/SK_Ice_Stone_IMPACT";
	public static string s_ICESTONE_START_PLAYER_SOUND = string.Empty;
	public static string s_SKILLICESTONE_PREFAB = "Effect/SK_Ice_Stone";

	public static string s_SHUFFLE_START_SOUND = string.Empty;
	public static string s_SHUFFLE_IMPACT_SOUND = string.Empty;
	public static string s_SHUFFLE_START_PLAYER_SOUND = string.Empty;

	// MEMBERs
	public eSkillType _RTTI;
	/// <summary>
	/// Starts at Error until a subclass's Initialize sets a real state, so WaitInputUpdate ignores
	/// a skill that was never initialized.
	/// </summary>
	public eSkillSequence _eState = eSkillSequence.Error;
	public Player _PlayerScript;
	public float _SkillRange;
	public float _SkillAttack;
	/// <summary>
	/// Gauge cost that subclasses compare against and subtract from the player's _CurrSG when a
	/// cast starts.
	/// </summary>
	public int _SkillReqSG;

	public float _SkillDuration;
	/// <summary>
	/// Absolute Time.time at which casting finishes, computed as an impact delay plus the time
	/// input was accepted.
	/// </summary>
	public float _CastEndTime;
	public AnimationClip _CurrAni;

	/// <summary>
	/// A failed prefab registration is only logged, and the sound clips are still added afterwards.
	/// </summary>
	public static void CachePrefabDatas()
	{
		if( !GameManager.s_Inst._EffectMgr.AddInstance( s_SKILLMETEOR_PREFAB ) )
		{
			cUtility.Error( "ActiveSkillMeteor::Initialize - ", s_SKILLMETEOR_PREFAB, "AddInstance Failed!" );
		}
		SoundManager.s_Inst.AddClip( s_METEOR_START_SOUND );
		SoundManager.s_Inst.AddClip( s_METEOR_IMPACT_SOUND );
		SoundManager.s_Inst.AddClip( s_METEOR_START_PLAYER_SOUND );

		if( !GameManager.s_Inst._EffectMgr.AddInstance( s_SKILLICESTONE_PREFAB ) )
		{
			cUtility.Error( "ActiveSkillMeteor::Initialize - ", s_SKILLICESTONE_PREFAB, "AddInstance Failed!" );
		}
		SoundManager.s_Inst.AddClip( s_ICESTONE_START_SOUND );
		SoundManager.s_Inst.AddClip( s_ICESTONE_IMPACT_SOUND );
		SoundManager.s_Inst.AddClip( s_ICESTONE_START_PLAYER_SOUND );

		SoundManager.s_Inst.AddClip( s_SHUFFLE_START_SOUND );
		SoundManager.s_Inst.AddClip( s_SHUFFLE_IMPACT_SOUND );
		SoundManager.s_Inst.AddClip( s_SHUFFLE_START_PLAYER_SOUND );
	}

	protected void PlaySound( Vector3 Pos, string Sound )
	{
		SoundManager.s_Inst.PlayEffect( Pos, Sound );
	}

	public abstract void Initialize( object Data );
	public abstract void Update();
	protected abstract void InputCheck();

	public virtual void WaitInputUpdate()
	{
		if( eSkillSequence.WaitInput != _eState )
		{
			return;
		}
		InputCheck();

	}

	/// <summary>
	/// Returns true only for exactly one touch in the Ended phase whose ray the player accepts. For
	/// the count and phase failures, retPos stays Vector3.zero.
	/// </summary>
	protected bool GetTouchedWorldPos( out Vector3 retPos )
	{

		retPos = Vector3.zero;

		// Zero touches or multi-touch are both rejected, so no target is picked while pinching.
		if( 1 != cUtility.GetTouchCnt() )
		{
			return false;
		}

		TouchPhase phase = cUtility.GetTouchPhase( 0 );
		// Only the release frame counts, so holding or dragging a finger never selects a target.
		if( TouchPhase.Ended != phase )
		{
			return false;
		}

		Vector2 Touch = cUtility.GetTouchPos( 0 );
		Ray R = Camera.mainCamera.ScreenPointToRay( Touch );
		// The player's method decides whether the ray lands on a usable world position and writes
		// retPos itself.
		if( !GameManager.s_Inst._PlayerScript.GetWorldPosByWorldRay( R, out retPos ) )
		{
			return false;
		}
		return true;
	}

}
