/*
 * Scenario command that sets the time left before the next wave starts. It writes an absolute
 * start time, computed from the current game time, into the monster manager.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdSetWaveRemainTimeAct : BaseCommand
{
    public float _RemainTime;

    public CmdSetWaveRemainTimeAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetWaveRemainTime;

        _Index = Index;

        _RemainTime = (float)double.Parse( ArrStr[0], CultureInfo.InvariantCulture );

        return true;
    }

    public override bool Run()
    {
        // This uses Time.time, which is scaled, so a time scale of 2 makes the wait pass in half
        // the real time. For example, a remaining time of 5 at Time.time 30 sets the start time to
        // 35.
        GameManager.s_Inst._MonsterMgr._NextWaveStartTime = Time.time + _RemainTime;

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
