/*
 * Opens or closes a UI screen chosen by a numeric type, then waits until the UI manager reports
 * that change as complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdOpenUIAct : BaseCommand
{
    public bool _Open;
    public int _Type;
    public bool _IsActive = false;

    public CmdOpenUIAct() { }
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.OpenUIAct;
        _Index = Index;

        // Any non-zero first argument means open and 0 means close; the second argument is the
        // screen type.
        _Open = 0 == (int)double.Parse(ArrStr[0]) ? false : true;
        _Type = (int)double.Parse(ArrStr[1]);

        return true;
    }

    public override bool Run()
    {
        // The first call only makes the request and returns false; later calls poll for
        // completion.
        if (false == _IsActive)
        {
            GamePlayUIManager.s_Inst.OpenUIScreenByType(_Type, _Open);
            _IsActive = true;
        }
        else
        {
            if (GamePlayUIManager.s_Inst.IsOpenCompletedScreenByType(_Type, _Open))
                return true;
        }

        return false;
    }

    public override bool CheckStart() { return false; }
}
