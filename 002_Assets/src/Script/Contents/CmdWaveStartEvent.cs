/*
 * Scenario event that starts after the given wave has been in the RuningWave state for a set
 * real-time delay. Run does nothing and completes at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdWaveStartEvent : BaseCommand
{
    public int      _TargetWave;            // 대상 웨이브
    public float    _Delay;                 // 지연시간

    public float    _EndDelayTime;          // 끝나게 되는 시간

    public CmdWaveStartEvent() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.WaveStartEvent;

        _Index = Index;

        // With the -1, a data value of 3 matches _CurrentWave 2.
        _TargetWave = (int)double.Parse( ArrStr[0] ) - 1;   // [ -1 ] Index를 시나리오 데이터를 읽는다.
        _Delay      = (float)double.Parse( ArrStr[1], CultureInfo.InvariantCulture );

        return true;
    }

    public override bool Run()
    {
        return true;    // 지역적으로 사용되므로, 지나가도 True
    }

    public override bool CheckStart()
    {
        if (GameManager.s_Inst._MonsterMgr._eGameState == eGameStatus.RuningWave &&
            GameManager.s_Inst._MonsterMgr._CurrentWave == _TargetWave)
        {
            // Zero means the timer is not armed yet. The first check in the running wave arms it.
            // With a delay of 1.5 armed at time 20, the event starts on the first check after time
            // 21.5.
            if (_EndDelayTime != 0.0f)
            {
                if (_EndDelayTime < Time.realtimeSinceStartup)
                {
                    return true;
                }
            }
            else
            {
                // Real time is used, so a changed time scale does not shorten the delay.
                _EndDelayTime = Time.realtimeSinceStartup + _Delay;
            }
        }

        return false;
    }
}
