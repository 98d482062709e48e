/*
 * Spawns a prefab from Resources into the world with a given name, position and rotation, and
 * completes in one call. The other Object commands later find such objects by name through
 * GameObject.Find.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdObjectAddAct : BaseCommand
{
    public string _Name;
    public string _Prefab;

    public Vector3 _Position;
    public Vector3 _Rotate;

    public CmdObjectAddAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI  = eCOMMAND_TYPE.ObjectAdd;
        _Index = Index;

        _Name = ArrStr[0];
        _Prefab = ArrStr[1];

        // Arguments are name, prefab path, position x, y and z, then rotation x, y and z.
        _Position.x = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        _Position.y = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);
        _Position.z = (float)double.Parse(ArrStr[4], CultureInfo.InvariantCulture);

        // Rotation is Euler angles in degrees; 0, 90, 0 turns the object a quarter turn about the
        // y axis.
        _Rotate.x = (float)double.Parse(ArrStr[5], CultureInfo.InvariantCulture);
        _Rotate.y = (float)double.Parse(ArrStr[6], CultureInfo.InvariantCulture);
        _Rotate.z = (float)double.Parse(ArrStr[7], CultureInfo.InvariantCulture);

        return true;
    }
 
    public override bool Run() 
    {
        GameObject Prefab = Resources.Load(_Prefab) as GameObject;
        // A failed load is logged, and the command finishes without spawning anything.
        if( null == Prefab)
        {
            cUtility.Error("CmdObjectAddAct::Run - Resources.Load(", _Prefab, ") - Failed!!");
            return true;
        }
        Prefab = GameObject.Instantiate(Prefab) as GameObject;
        Prefab.name = _Name;
        // These are world position and rotation, unlike CmdLoadUIAct, which sets local values
        // under the UI root.
        Prefab.transform.position = _Position;
        Prefab.transform.rotation = Quaternion.Euler(_Rotate);

        return true;
    }

    public override bool CheckStart() { return false; }
}
