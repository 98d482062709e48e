/*
 * Waits a set number of real-time seconds before completing, which pauses the scenario between
 * steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdForceCountChecker : BaseCommand
{
    public float _Delay;
    public float _DelayEndTime = 0.0f;

    public CmdForceCountChecker() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ForceCount;
        _Index = Index;

        _Delay = (float)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);
        return true;
    }
 
    public override bool Run() 
    {
        // An end time of 0 marks the timer as not started. With _Delay 2 at clock 10 the end
        // becomes 12, and Run returns true once the clock passes 12.
        if (0.0f == _DelayEndTime)
        {
            _DelayEndTime = Time.realtimeSinceStartup + _Delay;
        }
        else
        {
            if (_DelayEndTime < Time.realtimeSinceStartup)
            {
                return true;
            }
        }   

        return false;
    }

    public override bool CheckStart() { return false; }
}
