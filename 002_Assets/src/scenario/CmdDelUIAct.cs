/*
 * Destroys a named object found under the scenario UI root.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdDelUIAct : BaseCommand
{
    public string _ObjName;

    public CmdDelUIAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.DelUI;
        _Index = Index;

        _ObjName  = ArrStr[0];

        return true;
    }
 
    public override bool Run() 
    {
        Transform trsTarget = cUtility.FindObjectByName(GamePlayUIManager.s_Inst._ScenarioUI._Trans, _ObjName);

        // A missing object is only logged. Run returns true either way, so the scenario never
        // waits on this command. Destroy takes effect at the end of the frame, not immediately.
        if (null != trsTarget)
        {
            GameObject.Destroy(trsTarget.gameObject);
        }
        else
        {
            cUtility.Error("CmdDelUIAct::Run() - Not Found Object Name : ", _ObjName);
        }

        return true;
    }

    public override bool CheckStart() { return false; }
}
