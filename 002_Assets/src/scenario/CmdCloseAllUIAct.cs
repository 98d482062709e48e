/*
 * Closes every game UI screen, then waits until the UI manager reports that all of them are
 * closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdCloseAllUIAct : BaseCommand
{
    public bool _IsActive = false;

    public CmdCloseAllUIAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.CloseAllUI;
        _Index = Index;
        
        return true;
    }
 
    public override bool Run() 
    {
        // The first call only issues the close request and returns false; later calls poll until
        // closing has finished.
        if (false == _IsActive)
        {
            GamePlayUIManager.s_Inst.CloseAllScreen();
            _IsActive = true;
        }
        else
        {
            return GamePlayUIManager.s_Inst.IsAllClosedScreen();
        }
        
        return false;
    }

    public override bool CheckStart() { return false; }
}
