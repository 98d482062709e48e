/*
 * Calls the camera's ChangeAngle with false, sets its current zoom distance to a value from the
 * data, and completes at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdSetCameraValAct : BaseCommand
{
    public float _Zoom;

    public CmdSetCameraValAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetCameraVal;
        _Index = Index;

        _Zoom = (float)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);

        return true;
    }
 
    public override bool Run() 
    {
        GameCamera gcs = GameManager.s_Inst._CameraScript;
        gcs.ChangeAngle(false);
        // This is set after ChangeAngle, so if that call changes the zoom distance, this value
        // replaces it.
        gcs._CurrZoomDist = _Zoom;

        return true;
    }

    public override bool CheckStart() { return false; }
}
