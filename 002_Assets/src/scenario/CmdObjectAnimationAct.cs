/*
 * Plays a named animation clip on a scene object found by name, and completes at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdObjectAnimationAct : BaseCommand
{
    public string _TargetName;
    public string _AniName;

    public CmdObjectAnimationAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ObjectAnimation;
        _Index = Index;

        _TargetName = ArrStr[0];
        _AniName    = ArrStr[1];

        return true;
    }
 
    public override bool Run() 
    {
        // GameObject.Find only finds active objects. Each failure below is logged, and the command
        // still completes.
        GameObject Obj = GameObject.Find(_TargetName);
        if ( null == Obj )
        {
            cUtility.Error("CmdObjectAnimationAct::Run() GameObject.Find( ", _TargetName, " ) Failed!");
            return true;
        }
        if ( null == Obj.animation )
        {
            cUtility.Error("CmdObjectAnimationAct::Run() Obj.animation is null!!");
            return true;
        }
        
        Animation ani = Obj.animation;
        if ( null == ani[_AniName] )
        {
            cUtility.Error("CmdObjectAnimationAct::Run() Ani[", _AniName, "] is null!!");
            return true;
        }
        // The named state's clip becomes the default clip, so the parameterless Play starts it.
        ani.clip = ani[_AniName].clip;
        ani.Play();

        return true;
    }

    public override bool CheckStart() { return false; }
}
