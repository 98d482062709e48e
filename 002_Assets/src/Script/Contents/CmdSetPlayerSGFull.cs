/*
 * Scenario command that takes no arguments and, in a single Run, fills the player's current SG up
 * to _CurrMaxSG.
 */
using System;
using System.Collections.Generic;

public class CmdSetPlayerSGFullAct : BaseCommand
{
    public CmdSetPlayerSGFullAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetPlayerSGFull;

        _Index = Index;

        return true;
    }

    public override bool Run()
    {
        cPlayerStat stat = GameManager.s_Inst._PlayerScript._Stat;
        // The target is _CurrMaxSG, not a fixed maximum, so the fill follows whatever cap is
        // current.
        stat._CurrSG = stat._CurrMaxSG;

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
