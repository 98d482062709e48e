/*
 * Start trigger that fires a set delay after the first check made during wave 0; Run completes at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdOnStartEvent : BaseCommand
{
    public float _Delay;
    public bool _IsDelayStarted = false;
    public float _DelayEndTime = 0.0f;

    public CmdOnStartEvent() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.OnStartEvent;
        _Index = Index;

        _Delay = (float)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);

        return true;
    }
 
    public override bool Run() 
    {
        return true;
    }

    public override bool CheckStart() 
    {
        // The end time is fixed once, at the first check made while the wave is 0. If a check
        // happens in another wave before that, the end time is still 0, which is below the clock,
        // so this returns true at once.
        if ( _DelayEndTime == 0.0f &&
             GameManager.s_Inst._MonsterMgr._CurrentWave == 0 )
        {
            _DelayEndTime = Time.realtimeSinceStartup + _Delay;
        }

        if ( _DelayEndTime < Time.realtimeSinceStartup)
        {
            return true;
        }

        return false;
    }
}
