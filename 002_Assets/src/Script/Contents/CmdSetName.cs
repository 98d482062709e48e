/*
 * Scenario command that sets the speaker name shown by the scenario UI. Init picks the data column
 * for the current game language, and Run hands that name to the UI and finishes at once.
 */
using System;
using System.Collections.Generic;

public class CmdSetNameAct : BaseCommand
{
    public string _Name;

    public CmdSetNameAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetName;

        _Index = Index;
        eLanguage eLang = GameManager.s_Inst._Resource._eLanguage;
        // Columns 0 to 4 follow Korea, English, Chana, Japan, Spain. Any other language leaves
        // _Name null.
        switch ( eLang )
        {
            case eLanguage.Korea:
                _Name = ArrStr[0];
                break;
            case eLanguage.English:
                _Name = ArrStr[1];
                break;
            case eLanguage.Chana:
                _Name = ArrStr[2];
                break;
            case eLanguage.Japan:
                _Name = ArrStr[3];
                break;
            case eLanguage.Spain:
                _Name = ArrStr[4];
                break;
        }

        return true;
    }

    public override bool Run()
    {
        GamePlayUIManager.s_Inst._ScenarioUI.SetName( _Name );
        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
