/*
 * Scenario command that takes no arguments and, in a single Run, sets the player's current MP to
 * its maximum.
 */
using System;
using System.Collections.Generic;

public class CmdSetPlayerMpFullAct : BaseCommand
{
    public CmdSetPlayerMpFullAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetPlayerMpFull;

        _Index = Index;

        return true;
    }

    public override bool Run()
    {
        cPlayerStat stat = GameManager.s_Inst._PlayerScript._Stat;
        // The stat object is read at Run time, so it reflects the player as it is then.
        stat._CurrMp = stat._MaxMp;

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
