/*
 * Start trigger that fires when the player level equals a value from the data; Run does nothing
 * and completes at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdOnLevelupEvent : BaseCommand
{
    public int _Level;

    public CmdOnLevelupEvent() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.OnLevelupEvent;
        _Index = Index;

        _Level = (int)double.Parse(ArrStr[0]);

        return true;
    }
 
    public override bool Run() 
    {
        return true;
    }

    public override bool CheckStart() 
    {
        // Only an exact match fires, so a level skipped over between two checks never triggers it.
        if ( GameManager.s_Inst._PlayerScript._Stat._PlayerLevel == _Level)
        {
            return true;
        }

        return false;
    }
}
