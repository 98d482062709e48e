/*
 * Moves a named scene object in a straight line to a target over a set time, plays a move
 * animation, and turns the object to face its direction of travel. Run is polled. The first call
 * finds the object and records its start position and end time. Later calls interpolate until time
 * runs out, then snap the object to the target. Timing uses real time since startup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdObjectMoveAct : BaseCommand
{
    public string _TargetName;
    public Vector3 _TargetPos;
    public string _AniName;
    public float _MoveTime;

    public Transform _TargetTrans = null;
    public Vector3 _OrigPos;
    public float _MoveEndTime = 0.0f;
    public Animation _Ani = null;

    public CmdObjectMoveAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ObjectMove;
        _Index = Index;

        // Arguments are target name, target x, y and z, animation name, and move time in seconds.
        _TargetName = ArrStr[0];

        _TargetPos.x = (float)double.Parse(ArrStr[1], CultureInfo.InvariantCulture);
        _TargetPos.y = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        _TargetPos.z = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);

        _AniName     = ArrStr[4];
        _MoveTime    = (float)double.Parse(ArrStr[5], CultureInfo.InvariantCulture);

        _Ani         = null;

        return true;
    }
 
    public override bool Run() 
    {
        // A null cached transform marks the first call: the object is found and the start point
        // and time are recorded, but nothing moves yet.
        if ( null == _TargetTrans )
        {
            GameObject Obj = GameObject.Find(_TargetName);
            if ( null == Obj )
            {
                cUtility.Error("CmdObjectMoveAct::Run GameObject.Find( ", _TargetName, " ) Failed!");
                return true;
            }
            _TargetTrans  = Obj.transform;
            _Ani          = _TargetTrans.animation;

            _OrigPos      = _TargetTrans.position;
            _MoveEndTime  = Time.realtimeSinceStartup + _MoveTime;
        }
        else
        {
            if ( _MoveEndTime > Time.realtimeSinceStartup)
            {
                // Height is dropped, so during the move the object keeps its starting y and
                // reaches the target y only in the final snap.
                Vector3 vMove = _TargetPos - _OrigPos;
                vMove.y = 0;
                
                // The offset is scaled by the elapsed fraction. With _MoveTime 2 and 0.5 s left
                // the fraction is 0.75, so an object starting at (0,0,0) and heading to (10,5,0)
                // is placed at (7.5,0,0).
                vMove *= 1.0f - ((_MoveEndTime-Time.realtimeSinceStartup) / _MoveTime);

                // While moving, the move animation is cross-faded on every call if the object has
                // a state with that name.
                if ( null != _Ani && string.Empty != _AniName && null != _Ani[_AniName])
                {
                    _Ani.CrossFade(_Ani[_AniName].name);
                }
              
                _TargetTrans.position = vMove + _OrigPos;
                _TargetTrans.rotation = Quaternion.LookRotation(vMove);
            }
            else
            {
                _TargetTrans.position = _TargetPos;
                // At the end the object faces Vector3.back and its current default clip is played.
                _TargetTrans.rotation = Quaternion.LookRotation(Vector3.back);
                if ( null != _Ani && null != _Ani.clip )
                {
                    _Ani.Play();
                }
                // When the moved object is the player, the player's stored target position is set
                // to the destination.
                if ( GameManager.s_Inst._PlayerScript._Trans == _TargetTrans)
                {
                    GameManager.s_Inst._PlayerScript._TargetPosition = _TargetPos;
                }
                return true;
            }
        }

        // The camera is updated on every call that has not finished.
        GameManager.s_Inst._CameraScript.Update();

        return false;
    }

    public override bool CheckStart() { return false; }
}
