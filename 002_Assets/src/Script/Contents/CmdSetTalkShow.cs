/*
 * Scenario command that shows or hides the scenario talk UI in one Run call, driven by a single
 * numeric flag.
 */
using System;
using System.Collections.Generic;

public class CmdSetTalkShowAct : BaseCommand
{
    public bool _bShow;

    public CmdSetTalkShowAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetTalkShow;

        _Index = Index;
        // The cast truncates, so "0.5" hides and "1" shows.
        _bShow = (0 == (int)double.Parse(ArrStr[0])) ? false : true;

        return true;
    }

    public override bool Run()
    {
        GamePlayUIManager.s_Inst._ScenarioUI.SetShow( _bShow );

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
