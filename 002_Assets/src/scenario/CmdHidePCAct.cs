/*
 * Removes a named character object from under the scenario UI root by destroying it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdHidePCAct : BaseCommand
{
    public string _TargetName;

    public CmdHidePCAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.HidePC;
        _Index = Index;

        _TargetName = ArrStr[0];

        return true;
    }
 
    public override bool Run() 
    {
        Transform trsTarget = cUtility.FindObjectByName(GamePlayUIManager.s_Inst._ScenarioUI._Trans, _TargetName);

        // The search covers only the scenario UI hierarchy. A missing target is logged and Run
        // still returns true.
        if (null != trsTarget)
        {
            GameObject.Destroy(trsTarget.gameObject);
        }
        else
        {
            cUtility.Error("CmdHidePCAct::Run - GameObject.Find( ", _TargetName, " ) - Failed!!");
        }

        return true; 
    }

    public override bool CheckStart() { return false; }
}
