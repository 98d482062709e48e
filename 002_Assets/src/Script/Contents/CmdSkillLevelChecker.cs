/*
 * Scenario checker that waits until the player raises one given skill to at least a given level.
 * The first Run snapshots all seven skill levels and current SP. Each later Run compares the live
 * stats with that snapshot in a fixed order. If a different skill changed, every level and SP go
 * back to the snapshot, which forces the player to pick again. Run returns true only when the
 * target skill differs from the snapshot and has reached the required level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CmdSkillLevelChecker : BaseCommand
{
    public eSKILL_TYPE _eSkillTy;
    public int        _SkillLv;

    /// <summary>
    /// Filled lazily on the first Run rather than in Init.
    /// </summary>
    public cPlayerStat _Stat;
    public int _OldInsite;
    public int _OldMight;
    public int _OldHaste;
    public int _OldHolyFreeze;
    public int _OldMeteor;
    public int _OldIceStone;
    public int _OldShuffle;
    public int _OldSP;
    /// <summary>
    /// Set once by the first snapshot and never cleared, so the baseline stays fixed for the life
    /// of this command.
    /// </summary>
    public bool _IsSavedPlayerSkills;

    public CmdSkillLevelChecker() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SkillLevel;

        _Index = Index;

        // The integer from data is cast straight to the enum value.
        _eSkillTy = (eSKILL_TYPE)(int)double.Parse(ArrStr[0]);
        _SkillLv  = (int)double.Parse(ArrStr[1]);

        return true;
    }

    public override bool Run()
    {
        if ( null == _Stat )
        {
            _Stat = GameManager.s_Inst._PlayerScript._Stat;
        }
        if ( !_IsSavedPlayerSkills )
        {
            SaveCurrentSkillLevels();
        }

        int currLevel = -1;
        // If nothing changed, the result is Error and Run simply waits.
        eSKILL_TYPE changedSkillType = IsChangedPlayerSkillLevel( out currLevel );
        if ( changedSkillType != eSKILL_TYPE.Error )
        {
            if ( _eSkillTy == changedSkillType)
            {
                // The snapshot is not updated, so partial progress holds. With the target set to
                // Might 3 and Might snapshotted at 1, raising Might to 2 keeps waiting, and
                // raising it to 3 later completes the command.
                if ( _SkillLv <= currLevel )
                {
                    return true;
                }
            }
            else
            {
                // Any change to a non-target skill undoes all changes, including SP spent on the
                // target.
                RestoreOldSkillLevels();
            }
        }

        // False keeps the checker running on later frames.
        return false;
    }

    public override bool CheckStart()
    {
        return false;
    }

    private void SaveCurrentSkillLevels()
    {
        _OldInsite      = _Stat._InsiteLv;
        _OldMight       = _Stat._MightLv;
        _OldHaste       = _Stat._HasteLv;
        _OldHolyFreeze  = _Stat._HolyFreezeLv;
        _OldMeteor      = _Stat._MeteorLv;
        _OldIceStone    = _Stat._IceStoneLv;
        _OldShuffle     = _Stat._ShuffleLv;
        _OldSP          = _Stat._CurrSp;

        _IsSavedPlayerSkills = true;
    }
    private void RestoreOldSkillLevels()
    {
        _Stat._InsiteLv     = _OldInsite;
        _Stat._MightLv      = _OldMight;
        _Stat._HasteLv      = _OldHaste;
        _Stat._HolyFreezeLv = _OldHolyFreeze;
        _Stat._MeteorLv     = _OldMeteor;
        _Stat._IceStoneLv   = _OldIceStone;
        _Stat._ShuffleLv    = _OldShuffle;
        _Stat._CurrSp       = _OldSP;

        // When Insite was 0 in the snapshot, the restore also destroys any aura object that exists
        // and clears the player's reference to it.
        if ( 0 == _OldInsite
             && null != GameManager.s_Inst._PlayerScript._AuraScript )
        {
            GameObject.Destroy( GameManager.s_Inst._PlayerScript._AuraScript.gameObject );
            GameManager.s_Inst._PlayerScript._AuraScript = null;
        }
    }

    /// <summary>
    /// Reports the first skill that differs from the snapshot, in the order Insite, Might, Haste,
    /// HolyFreeze, Meteor, IceStone, Shuffle. If two skills changed, the earlier one in that order
    /// wins.
    /// </summary>
    private eSKILL_TYPE IsChangedPlayerSkillLevel( out int retLevel )
    {
        retLevel = -1;
        if( _OldInsite != _Stat._InsiteLv )
        {
            retLevel = _Stat._InsiteLv;
            return eSKILL_TYPE.Insite;
        }
        if ( _OldMight != _Stat._MightLv )
        {
            retLevel = _Stat._MightLv;
            return eSKILL_TYPE.Might;
        }
        if ( _OldHaste != _Stat._HasteLv )
        {
            retLevel = _Stat._HasteLv;
            return eSKILL_TYPE.Haste;
        }
        if ( _OldHolyFreeze != _Stat._HolyFreezeLv )
        {
            retLevel = _Stat._HolyFreezeLv;
            return eSKILL_TYPE.HolyFreeze;
        }
        if ( _OldMeteor != _Stat._MeteorLv )
        {
            retLevel = _Stat._MeteorLv;
            return eSKILL_TYPE.Meteor;
        }
        if ( _OldIceStone != _Stat._IceStoneLv )
        {
            retLevel = _Stat._IceStoneLv;
            return eSKILL_TYPE.IceStone;
        }
        if ( _OldShuffle != _Stat._ShuffleLv )
        {
            retLevel = _Stat._ShuffleLv;
            return eSKILL_TYPE.Shuffle;
        }

        return eSKILL_TYPE.Error;
    }
}
