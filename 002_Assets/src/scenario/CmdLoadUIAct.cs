/*
 * Instantiates a UI prefab from Resources, names it, and places it under the scenario UI root at a
 * position and scale taken from the data. It completes in one call, and the name lets CmdDelUIAct
 * find the object later under the same root.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdLoadUIAct : BaseCommand
{
    public string _ObjName;
    public string _Prefab;
    public Vector3 _Pos;
    public Vector3 _Scale;

    public CmdLoadUIAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.LoadUI;
        _Index = Index;

        _ObjName  = ArrStr[0];
        _Prefab   = ArrStr[1];
        _Pos.x    = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        // The y value is negated, so a data value of 100 becomes a local y of -100.
        _Pos.y    = -(float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);
        _Pos.z    = (float)double.Parse(ArrStr[4], CultureInfo.InvariantCulture);
        _Scale.x  = (float)double.Parse(ArrStr[5], CultureInfo.InvariantCulture);
        _Scale.y  = (float)double.Parse(ArrStr[6], CultureInfo.InvariantCulture);
        // Only the x and y scale come from the data; z is fixed at 1.
        _Scale.z  = 1.0f;

        return true;
    }

    public override bool Run()
    {
        GameObject Prefab = Resources.Load(_Prefab) as GameObject;
        // A failed load is logged, and the command completes without creating anything.
        if( null == Prefab)
        {
            cUtility.Error("CmdLoadUIAct::Run - Resources.Load(", _Prefab, ") - Failed!!");
            return true;
        }
        Prefab = GameObject.Instantiate(Prefab) as GameObject;
        Prefab.name = _ObjName;
        // The parent is set first and the local position and scale after it, so both values are
        // relative to the scenario UI root.
        Prefab.transform.parent        = GamePlayUIManager.s_Inst._ScenarioUI._Trans;
        Prefab.transform.localPosition = _Pos;
        Prefab.transform.localScale    = _Scale;

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
