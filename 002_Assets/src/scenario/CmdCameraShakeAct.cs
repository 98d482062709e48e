/*
 * Reads a shake amount per axis and a duration from scenario data, starts an iTween position shake
 * on the main camera, and reports completion at once without waiting for the shake to end.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdCameraShakeAct : BaseCommand 
{
    public Vector3 _Val;
    public float _Duration;

    public CmdCameraShakeAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI  = eCOMMAND_TYPE.CameraShake;
        _Index = Index;

        // Arguments are x, y and z shake amounts, then the duration; invariant culture makes "0.5"
        // parse the same on any locale.
        _Val.x = (float)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);
        _Val.y = (float)double.Parse(ArrStr[1], CultureInfo.InvariantCulture);
        _Val.z = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        _Duration = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);
        return true;
    }
 
    public override bool Run() 
    {
        iTween.ShakePosition(GameManager.s_Inst._CameraScript._MainCamTrans.gameObject, _Val, _Duration);

        return true;
    }

    public override bool CheckStart() { return false; }
}
