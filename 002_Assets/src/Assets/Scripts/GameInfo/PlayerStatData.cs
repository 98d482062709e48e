/*
 * Holds the player's runtime stats: the animation clips, the MP, SP, skill gauge and experience
 * values, and one level and per-level data list for each skill. InitSkillData must run first. It
 * sorts each skill table row into the list for its type. SetSkillLevelUp later indexes those lists
 * by the current skill level, and caches the passive skills' current effect values in the rate
 * fields. SetPlayerData binds the clips and resets the skill gauge. SetPlayerLevel and
 * LevelupPlayer copy values from a level table entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class cPlayerStat
{
    /// <summary>
    /// Upper bound of the skill gauge. SetPlayerData copies it into _CurrMaxSG on every call.
    /// </summary>
    public static int s_GAME_MAXSKILLGAGE = 750;

    public AnimationClip _PlayerIdle;
    public AnimationClip _PlayerMoveing;
    public AnimationClip _PlayerPlace;
    public AnimationClip _PlayerIdle_Wait;
    public AnimationClip _PlayerSkillMeteor;
    public AnimationClip _PlayerSkillIceStone;
    public AnimationClip _PlayerSkillShuffleCast;
    public AnimationClip _PlayerSkillShuffle;

    public ePlayerState	_eState;
	public int			_MaxMp;
	public int			_CurrSp;
    public int          _CurrMaxSG;
    public int          _CurrSG;
	public int			_CurrExp;
	public int			_NextLevelExp;

    /// <summary>
    /// Skill levels start at 0, meaning not learned. Level N uses entry N-1 of the matching list,
    /// so a skill can never go past its list's Count.
    /// </summary>
    public int          _InsiteLv;
    public int          _MightLv;
    public int          _HasteLv;
    public int          _HolyFreezeLv;
    public int          _MeteorLv;
    public int          _IceStoneLv;
    public int          _ShuffleLv;
    /// <summary>
    /// Cached effect values of the passive skills. SetSkillLevelUp updates each one only when its
    /// skill levels up, so each stays 0 until then.
    /// </summary>
    public float        _AuraRange;
    public float        _MightRate;
    public float        _HasteRate;
    public float        _HolyFreezeRate;

    public float        _SpeedSmoothing = 20.0f;
    
    public List<SkillInsiteData>        _SkillInsiteList = new List<SkillInsiteData>();
    public List<SkillHasteData>         _SkillHasteList = new List<SkillHasteData>();
    public List<SkillMightData>         _SkillMightList = new List<SkillMightData>();
    public List<SkillHolyFreezeData>    _SkillHolyFreezeList = new List<SkillHolyFreezeData>();
    public List<SkillMeteorData>        _SkillMeteorList = new List<SkillMeteorData>();
    public List<SkillIceStoneData>      _SkillIceStoneList = new List<SkillIceStoneData>();
    public List<SkillShuffleData>       _SkillShuffleList = new List<SkillShuffleData>();

	public int			_PlayerLevel = 1; 
    public float        _MoveSpeed = 3.0f;
	/// <summary>
	/// Starts at 10000 so the player has MP before SetPlayerLevel overwrites it with the table's
	/// max.
	/// </summary>
	public int			_CurrMp = 10000;

    /// <summary>
    /// Rows are appended in table order, so the row order for each type sets which entry belongs to
    /// which level. Calling this twice appends a second copy of every row.
    /// </summary>
    public void InitSkillData( SkillList List )
    {
        // The language is set before any skill data is built, because each data constructor reads
        // its name and description through SkillHelper.
        SkillHelper._CurrLanguageType = GameManager.s_Inst._Resource._eLanguage;
        for (int i = 0; List.GetSize() > i; ++i)
        {
            SkillListDataSetEntity Data = List.Get(i);
            // The type column is parsed as a double and then truncated, so "3" and "3.0" both map
            // to type 3.
            eSkillType tType = (eSkillType)(int)double.Parse(Data.cType);

            switch (tType)
            {
                case eSkillType.Insite:
                    {
                        _SkillInsiteList.Add(new SkillInsiteData(Data));
                    }
                    break;

                case eSkillType.Might:
                    {
                        _SkillMightList.Add(new SkillMightData(Data));
                    }
                    break;

                case eSkillType.Haste:
                    {
                        _SkillHasteList.Add(new SkillHasteData(Data));
                    }
                    break;

                case eSkillType.HolyFreeze:
                    {
                        _SkillHolyFreezeList.Add(new SkillHolyFreezeData(Data));
                    }
                    break;

                case eSkillType.Meteor:
                    {
                        _SkillMeteorList.Add(new SkillMeteorData(Data));
                    }
                    break;

                case eSkillType.IceStone:
                    {
                        _SkillIceStoneList.Add(new SkillIceStoneData(Data));
                    }
                    break;

                case eSkillType.Shuffle:
                    {
                        _SkillShuffleList.Add(new SkillShuffleData(Data));
                    }
                    break;

                default:
                    // Any type with no list here trips the assert, and the row is dropped.
                    cUtility.Assert(false);
                    break;
            }
        }
    }

    public void SetPlayerData(Player PlayerScript)
    {
        // Clips are looked up by name on the player's Animation component. Several fields point at
        // the same clip, so an animation change for one of them affects the others too.
        Animation pAni = PlayerScript.animation;
        _PlayerIdle = pAni.GetClip("anghee_idle");
        _PlayerMoveing = pAni.GetClip("anghee_walk");
        _PlayerPlace = pAni.GetClip("anghee_idle2");
        _PlayerIdle_Wait = pAni.GetClip("anghee_idle2");
        _PlayerSkillMeteor = pAni.GetClip("anghee_skillani_01");
        _PlayerSkillIceStone = pAni.GetClip("anghee_skillani_01");
        _PlayerSkillShuffleCast = pAni.GetClip("anghee_skillani_01");
        _PlayerSkillShuffle = pAni.GetClip("anghee_idle2");

        // The gauge maximum and current value are reset on every call, so calling this after a
        // restore clears a gauge restored before it.
        _CurrMaxSG = cPlayerStat.s_GAME_MAXSKILLGAGE;
        _CurrSG = 0;
    }

    /// <summary>
    /// Sets the level from a table entry and refills MP to the new maximum. SP is left unchanged.
    /// </summary>
    public void SetPlayerLevel(int CurrExp, PlayerLevelTable Table)
    {
        _PlayerLevel = Table._Level;
        _CurrExp = CurrExp;
        _MaxMp = Table._MaxMP;
        _NextLevelExp = Table._NextExp;
        _CurrMp = _MaxMp;
    }

	/// <summary>
	/// Unlike SetPlayerLevel, this leaves _CurrMp as it is and adds the entry's _AddSp to the SP
	/// already held.
	/// </summary>
	public void LevelupPlayer ( int CurrExp, PlayerLevelTable Table)
	{
		_PlayerLevel = Table._Level;
		_CurrExp = CurrExp;
		_MaxMp = Table._MaxMP;
		_NextLevelExp = Table._NextExp;
		_CurrSp += Table._AddSp;
	}

	/// <summary>
	/// Returns false, with nothing changed, when the level already equals the list Count or the
	/// entry at the current level is flagged IsMaxSkill. Example: with _MightLv 2 and five Might
	/// entries, entry [2] is checked. If it is not max, _MightLv becomes 3 and _MightRate takes
	/// entry [2]'s AttackIncrease.
	/// </summary>
	public bool SetSkillLevelUp(eSkillType Ty)
	{
		switch ( Ty )
		{
			case eSkillType.Insite:
			 	{
					if (_SkillInsiteList.Count <= _InsiteLv)
                        return false;
                    if (_SkillInsiteList[_InsiteLv].IsMaxSkill)
                        return false;
                    _InsiteLv++;
					_AuraRange = _SkillInsiteList[_InsiteLv-1].Range;
				}
				break;

			case eSkillType.Might:
			 	{
					if (_SkillMightList.Count <= _MightLv)
                        return false;
                    if (_SkillMightList[_MightLv].IsMaxSkill)
                        return false;
					_MightLv++;
					_MightRate = _SkillMightList[_MightLv - 1].AttackIncrease;
				}
				break;

			case eSkillType.Haste:
			 	{
					if (_SkillHasteList.Count <= _HasteLv)
                        return false;
                    if (_SkillHasteList[_HasteLv].IsMaxSkill)
                        return false;
					_HasteLv++;
					_HasteRate = _SkillHasteList[_HasteLv - 1].SpeedRate;
				}
				break;

			case eSkillType.HolyFreeze:
			 	{
					if (_SkillHolyFreezeList.Count <= _HolyFreezeLv)
						return false;
                    if (_SkillHolyFreezeList[_HolyFreezeLv].IsMaxSkill)
                        return false;
					_HolyFreezeLv++;
					_HolyFreezeRate = _SkillHolyFreezeList[_HolyFreezeLv - 1].HolyFreeze;
				}
				break;

			// The active skills only raise their level here. Their per-level values are read from
			// the lists wherever they are used.
			case eSkillType.Meteor:
			 	{
					if (_SkillMeteorList.Count <= _MeteorLv)
						return false;
                    if (_SkillMeteorList[_MeteorLv].IsMaxSkill)
                        return false;
					_MeteorLv++;
				}
				break;

			case eSkillType.IceStone:
			 	{
					if (_SkillIceStoneList.Count <= _IceStoneLv)
						return false;
                    if (_SkillIceStoneList[_IceStoneLv].IsMaxSkill)
                        return false;
					_IceStoneLv++;
				}
				break;

			case eSkillType.Shuffle:
			 	{
					if (_SkillShuffleList.Count <= _ShuffleLv)
						return false;
                    if (_SkillShuffleList[_ShuffleLv].IsMaxSkill)
                        return false;
					_ShuffleLv++;

				}
				break;
			default:
				return false;

		}

		return true;
	}
}
