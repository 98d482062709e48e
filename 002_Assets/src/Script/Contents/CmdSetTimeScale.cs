/*
 * Scenario command that sets Unity's global time scale to a value read from data. When that value
 * is exactly 1, it also turns off the hold, 2X and 4X buttons and clears the player's hold flag,
 * so the UI matches normal speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdSetTimeScaleAct : BaseCommand
{
    public float _ApplyTimeScale;

    public CmdSetTimeScaleAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetTimeScale;

        _Index = Index;
        // Invariant culture makes "0.5" parse the same way in every locale.
        _ApplyTimeScale = (float)double.Parse( ArrStr[0], CultureInfo.InvariantCulture );

        return true;
    }

    public override bool Run()
    {
        Time.timeScale = _ApplyTimeScale;

        // The exact float comparison means only a value parsed as 1.0 triggers the reset. A value
        // such as 2 leaves the buttons as they are.
        if ( 1.0f == _ApplyTimeScale )
        {
            GamePlayUI gameUI = (GamePlayUI)GamePlayUIManager.s_Inst._GamePlayScr;
            gameUI._btnHold.SetVal( false );
            GameManager.s_Inst._PlayerScript._IsHold = false;
            gameUI._btn2X.SetVal( false );
            gameUI._btn4X.SetVal( false );
        }

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
