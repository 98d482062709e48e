/*
 * Start trigger that fires once a minimum wave is reached and the player's MP is full; Run
 * completes at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdOnMpFullEvent : BaseCommand
{
    public int _MinWave;
    private cPlayerStat _PlayerStat = null;

    public CmdOnMpFullEvent() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.OnMpFullEvent;
        _Index = Index;

        // One is subtracted, so a data value of 3 fires from _CurrentWave 2 onward.
        _MinWave = (int)double.Parse(ArrStr[0]) - 1;
        // Player stats are cached here, so the player must exist when Init runs.
        _PlayerStat = GameManager.s_Inst._PlayerScript._Stat;

        return true;
    }
 
    public override bool Run() 
    {
        return true;
    }

    public override bool CheckStart() 
    {
        if ( GameManager.s_Inst._MonsterMgr._CurrentWave >= _MinWave &&
             _PlayerStat._CurrMp >= _PlayerStat._MaxMp)
        {
            return true;
        }

        return false;
    }
}
