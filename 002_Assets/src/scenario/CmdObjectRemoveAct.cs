/*
 * Destroys a scene object found by name through GameObject.Find, and completes in the same call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdObjectRemoveAct : BaseCommand
{
    public string _ObjName;

    public CmdObjectRemoveAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ObjectRemove;
        _Index = Index;

        _ObjName  = ArrStr[0];
        return true;
    }
 
    public override bool Run() 
    {
        GameObject Obj = GameObject.Find(_ObjName);

        // GameObject.Find only sees active objects. A missing one is logged, and Run still returns
        // true.
        if ( null != Obj )
        {
            GameObject.Destroy(Obj);
        }
        else
        {
            cUtility.Error("CmdDelUIAct::Run() - Not Found Object Name : ", _ObjName);
        }

        return true;
    }

    public override bool CheckStart() { return false; }
}
