/*
 * Waits until the player has spent at least a set amount of SG, measured from the highest value
 * seen since the command began, and keeps player input running meanwhile.
 */
using UnityEngine;
using System.Collections.Generic;

public class CmdIsSGUseChecker : BaseCommand
{
    public int _UsePoint;
    public int _LastPoint = -1;

    public CmdIsSGUseChecker() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.IsSGUse;
        _Index = Index;

        _UsePoint = (int)double.Parse(ArrStr[0]);

        return true;
    }
 
    public override bool Run() 
    {
        // -1 marks that there is no baseline yet; the first call records the current SG and
        // returns false.
        if (-1 == _LastPoint)
        {
            _LastPoint = GameManager.s_Inst._PlayerScript._Stat._CurrSG;
        }
        else
        {
            int CurSG = GameManager.s_Inst._PlayerScript._Stat._CurrSG;
            // Gains raise the baseline, so only a drop counts: with a peak of 10 and _UsePoint 3,
            // SG 7 completes the command.
            if ( CurSG > _LastPoint ) 
            {
                _LastPoint = CurSG;
            }
            else if (_LastPoint - CurSG >= _UsePoint)
            {
                return true;
            }
        }

        // Player input is updated on every call that is still waiting.
        GameManager.s_Inst._PlayerScript.InputUpdate();
        return false;
    }

    public override bool CheckStart() { return false; }
}
