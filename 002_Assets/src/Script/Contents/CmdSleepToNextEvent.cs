/*
 * Scenario command that puts the scenario manager into sleep mode for a time read from data and
 * passes it the index that follows this command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class CmdSleepToNextEventAct : BaseCommand
{
    public float _SleepTime;

    public CmdSleepToNextEventAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SleepToNextEvent;

        _Index = Index;

        _SleepTime = (float)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);

        return true;
    }

    public override bool Run()
    {
        GameManager.s_Inst._ScenarioMgr.SetSleepMode( _SleepTime, _Index + 1 );

        // Unlike most commands here it always returns false, and it gives the manager the index to
        // resume at.
        return false;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
