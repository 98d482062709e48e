/*
 * Scenario checker that waits for a touch to end, optionally showing an image prefab under the
 * scenario UI until then. Init reads the prefab path and a position. The image is spawned once on
 * the first Run and destroyed when the touch ends.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdTouchWaitChecker : BaseCommand
{
    public string _ImgPrefab;
    public Vector3 _Pos;

    public GameObject _UIObj;

    public CmdTouchWaitChecker() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.TouchWait;

        _Index = Index;

        _ImgPrefab = ArrStr[0];
        // An empty entry in the XML means there is no image and the position fields are not read.
        // The command then only waits for a touch.
        if ( cUtility.IsEmptyXMLString( _ImgPrefab ) )
        {
            _ImgPrefab = string.Empty;
        }
        else
        {
            _Pos.x = (float)double.Parse( ArrStr[1], CultureInfo.InvariantCulture );
            // Y is negated, as in the other UI placement commands.
            _Pos.y = -(float)double.Parse( ArrStr[2], CultureInfo.InvariantCulture );
            _Pos.z = (float)double.Parse( ArrStr[3], CultureInfo.InvariantCulture );
        }
        return true;
    }

    public override bool Run()
    {
        // _UIObj guards against spawning the image again on later frames.
        if (null == _UIObj && string.Empty != _ImgPrefab)
        {
            GameObject prefab = Resources.Load(_ImgPrefab) as GameObject;
            if (null == prefab)
            {
                cUtility.Error("CmdTouchWaitChecker::Run() - Load Failed!! - ", _ImgPrefab);
                // A load failure ends the command without waiting for a touch.
                return true;
            }
            _UIObj = GameObject.Instantiate(prefab) as GameObject;
            _UIObj.transform.parent = GamePlayUIManager.s_Inst._ScenarioUI._Trans;
            _UIObj.transform.localPosition = _Pos;
        }

        // Only the end of the first touch finishes the command.
        if( 0 < cUtility.GetTouchCnt() && cUtility.GetTouchPhase( 0 ) == TouchPhase.Ended )
        {
            GameObject.Destroy( _UIObj );
            return true;
        }

        return false;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
