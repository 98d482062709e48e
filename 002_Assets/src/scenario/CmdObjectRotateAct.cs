/*
 * Sets the world rotation of a named scene object at once, from Euler angles taken from the data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdObjectRotateAct : BaseCommand
{
    public string _TargetName;
    public Vector3 _TargetRotate;

    public CmdObjectRotateAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ObjectRotate;
        _Index = Index;

        _TargetName = ArrStr[0];

        // Angles are in degrees about x, y and z; Unity applies the z rotation first, then x, then
        // y.
        _TargetRotate.x = (float)double.Parse(ArrStr[1], CultureInfo.InvariantCulture);
        _TargetRotate.y = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        _TargetRotate.z = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);
        return true;
    }
 
    public override bool Run() 
    {
        GameObject Obj = GameObject.Find(_TargetName);
        // A missing object is logged, and the command completes without changing anything.
        if ( null == Obj ) 
        {
            cUtility.Error("CmdObjectRotateAct::Run GameObject.Find(", _TargetName, ") Failed!!");
            return true;
        }

        Obj.transform.rotation = Quaternion.Euler(_TargetRotate);

        return true;
    }

    public override bool CheckStart() { return false; }
}
