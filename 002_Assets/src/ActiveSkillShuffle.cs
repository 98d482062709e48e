/*
 * Shuffle skill that needs no target. Initialize goes straight to Casting, so WaitInputUpdate
 * never calls InputCheck for it. InputCheck, CastingUpdate and DamageUpdate have empty bodies, so
 * the state set in Initialize is not changed in this class.
 */
using UnityEngine;

public class ActiveSkillShuffle : ActiveSkillBase
{
	public static float s_SHUFFLE_CASTTIME = 1.0f;

	public ActiveSkillShuffle( Player PlayerScript )
	{
		_PlayerScript = PlayerScript;
		_RTTI = eSkillType.Shuffle;
	}

	public override void Initialize( object Data )
	{
		_eState = eSkillSequence.Casting;

		SkillShuffleData ShuffleData = (SkillShuffleData)Data;

		_SkillAttack = ShuffleData.SkillAttack;
		// HoldTime from the data is stored as _SkillDuration.
		_SkillDuration = ShuffleData.HoldTime;
		_SkillReqSG = ShuffleData.SkillGageReq;
	}

	public override void Update()
	{
		switch( _eState )
		{
			case eSkillSequence.Casting:
				CastingUpdate();
				break;
			case eSkillSequence.Damaged:
				DamageUpdate();
				break;
		}
	}

	protected override void InputCheck()
	{}

	public void CastingUpdate()
	{}

	public void DamageUpdate()
	{}

}
