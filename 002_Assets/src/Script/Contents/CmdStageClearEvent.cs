/*
 * Scenario event with no arguments whose start condition is the game state being EndGame while
 * defence HP is above zero. Run does nothing and completes at once.
 */
using System;
using System.Collections.Generic;

public class CmdStageClearEvent : BaseCommand
{
    public CmdStageClearEvent() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.StageClearEvent;

        _Index = Index;

        return true;
    }

    public override bool Run()
    {
        return true;
    }
    
    public override bool CheckStart()
    {
        // A defence HP of 0 at EndGame does not start this event.
        if ( GameManager.s_Inst._MonsterMgr._eGameState == eGameStatus.EndGame && 0 < GameManager.s_Inst._MonsterMgr._CurrDefenceHP )
        {
            return true;
        }

        return false;
    }
}
