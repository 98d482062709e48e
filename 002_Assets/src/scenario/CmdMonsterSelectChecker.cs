/*
 * Waits until the monster manager has an appointed target, and updates monster input on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdMonsterSelectChecker : BaseCommand
{
    public CmdMonsterSelectChecker() {}

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.MonsterSelect;
        _Index = Index;

        return true;
    }
 
    public override bool Run() 
    {
        GameManager.s_Inst._MonsterMgr.InputUpdate();
        // Completes as soon as any target is set.
        if ( null != GameManager.s_Inst._MonsterMgr._AppointTarget )
            return true;

        return false;
    }

    public override bool CheckStart() { return false; }
}
