/*
 * Scenario event that starts while the given wave is running and the player's current MP is at
 * least the required amount. Run completes at once.
 */
using System;
using System.Collections.Generic;

public class CmdWaveStartAndMpEvent : BaseCommand
{
    public int      _Wave;            // 대상 웨이브
    public int      _Mp;        // 필요 마나

    public CmdWaveStartAndMpEvent() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.WaveStartAndMPEvent;

        _Index = Index;

        _Wave = (int)double.Parse( ArrStr[0] ) - 1; // [ -1 ] Index를 시나리오 데이터를 읽는다.
        _Mp   = (int)double.Parse( ArrStr[1] );

        return true;
    }

    public override bool Run()
    {
        return true;    // 지역적으로 사용되므로, 지나가도 True
    }

    public override bool CheckStart()
    {
        if ( GameManager.s_Inst._MonsterMgr._CurrentWave == _Wave &&
             GameManager.s_Inst._MonsterMgr._eGameState == eGameStatus.RuningWave &&
             GameManager.s_Inst._PlayerScript._Stat._CurrMp >= _Mp )
        {
            return true;
        }

        return false;
    }
}
