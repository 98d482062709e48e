/*
 * Scenario event that starts once the game has been in WaitNext for the given wave for a set delay
 * in real time. Run does nothing and completes at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdWaveCountEvent : BaseCommand
{
    public int      _Wave;            // 대상 웨이브
    public float    _Delay;           // 지연시간

    public float    _EndDelayTime;   // 끝나게 되는 시간

    public CmdWaveCountEvent() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.WaveCountEvent;

        _Index = Index;

        // With the -1, a data value of 1 matches _CurrentWave 0.
        _Wave  = (int)double.Parse( ArrStr[0] ) - 1;   // [ -1 ] Index를 시나리오 데이터를 읽는다.
        _Delay = (float)double.Parse( ArrStr[1], CultureInfo.InvariantCulture );

        return true;
    }

    public override bool Run()
    {
        return true;    // 지역적으로 사용되므로, 지나가도 True
    }

    public override bool CheckStart()
    {
        if ( GameManager.s_Inst._MonsterMgr._eGameState == eGameStatus.WaitNext &&
             GameManager.s_Inst._MonsterMgr._CurrentWave == _Wave )
        {
            // Zero means the timer is not armed yet. The first matching check arms it, and a later
            // check fires. With a delay of 2 armed at time 10, the first check after time 12
            // starts the event.
            if ( _EndDelayTime != 0.0f )
            {
                if ( _EndDelayTime < Time.realtimeSinceStartup )
                {
                    return true;
                }
            }
            else
            {
                // Once armed, the timer is never cleared, even if the game state leaves WaitNext.
                _EndDelayTime = _Delay + Time.realtimeSinceStartup;
            }
        }

        return false;
    }
}
