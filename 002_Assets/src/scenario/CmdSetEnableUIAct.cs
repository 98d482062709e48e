/*
 * Turns interaction with QuadUI on or off through its static Interactive flag, and completes at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdSetEnableUIAct : BaseCommand
{
    public bool _bEnable;

    public CmdSetEnableUIAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetEnableUI;
        _Index = Index;

        // Any non-zero value enables and 0 disables. The flag is static, so it applies to all of
        // QuadUI.
        _bEnable = 0 == (int)double.Parse(ArrStr[0]) ? false : true;

        return true;
    }
 
    public override bool Run() 
    {
        QuadUI.Interactive = _bEnable;

        return true;
    }

    public override bool CheckStart() { return false; }
}
