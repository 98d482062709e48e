/*
 * Clears scenario UI text in one call, with a flag from the data choosing whether all text is
 * cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdClearText : BaseCommand
{
    public ScenarioUI _UI;
    public bool _bAllClear;

    public CmdClearText() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ClearText;
        _Index = Index;

        _UI = GamePlayUIManager.s_Inst._ScenarioUI;
        // Any non-zero number passes true to ClearText, and 0 passes false.
        _bAllClear = 0 == (int)double.Parse(ArrStr[0]) ? false : true;

        return true;
    }
 
    public override bool Run( ) 
    {
        //text delete...
        _UI.ClearText(_bAllClear);

        return true;
    }

    public override bool CheckStart() { return false; }
}
