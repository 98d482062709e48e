/*
 * Scenario event that starts while the given wave is running and the number of live monsters is at
 * least a set count. Run does nothing and completes at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class CmdWaveStartAndMobEvent : BaseCommand
{
    public int      _Wave;            // 대상 웨이브
    public float    _Delay;           // 지연시간
    public int      _MobCount;        // 몬스터 숫자

    public CmdWaveStartAndMobEvent() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.WaveStartAndMobEvent;

        _Index = Index;

        _Wave  = (int)double.Parse( ArrStr[0] ) - 1; // [ -1 ] Index를 시나리오 데이터를 읽는다.
        _Delay = (float)double.Parse( ArrStr[1], CultureInfo.InvariantCulture );
        _MobCount = (int)double.Parse( ArrStr[2] );

        return true;
    }

    public override bool Run()
    {
        return true;    // 지역적으로 사용되므로, 지나가도 True
    }

    public override bool CheckStart()
    {
        if ( GameManager.s_Inst._MonsterMgr._CurrentWave == _Wave &&
             GameManager.s_Inst._MonsterMgr._eGameState  == eGameStatus.RuningWave &&
             GameManager.s_Inst._MonsterMgr.GetMonsterLiveCount() >= _MobCount )
        {
            return true;
        }

        return false;
    }
}
