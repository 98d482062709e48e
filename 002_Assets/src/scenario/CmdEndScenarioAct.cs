/*
 * Tells the scenario manager to end the current scenario and completes in the same call; it takes
 * no arguments from the data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdEndScenarioAct : BaseCommand 
{
    public CmdEndScenarioAct() { }
    public override bool Init(int Index, List<string> ArrStr)
    {   
        _RTTI = eCOMMAND_TYPE.EndScenario;
        _Index = Index;

        return true;
    }
 
    public override bool Run() 
    {
        GameManager.s_Inst._ScenarioMgr.SetEndScenario();
        return true;
    }

    public override bool CheckStart() { return false; }
}
