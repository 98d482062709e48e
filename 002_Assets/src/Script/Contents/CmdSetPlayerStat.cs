/*
 * Scenario command that sets the player to a level read from data. Run applies that level and then
 * reapplies skills with all zero values, finishing in one call.
 */
using System.Collections.Generic;

public class CmdSetPlayerStatAct : BaseCommand
{
    public int _TargetLevel;

    public Player _PlayerScript;

    public CmdSetPlayerStatAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetPlayerStat;

        _Index = Index;

        _TargetLevel = (int)double.Parse( ArrStr[0] );

        // The player reference is cached in Init, so GameManager must already hold the player
        // script when the scenario is parsed.
        _PlayerScript = GameManager.s_Inst._PlayerScript;

        return true;
    }

    public override bool Run()
    {
        _PlayerScript.SetPlayerLevel( _TargetLevel, 0, 0 ); // 레벨에 맞는 gameresource를 적용합니다.
        _PlayerScript.ApplyPlayerSkill( 0, 0, 0, 0, 0, 0, 0 );           // 임시로 0값을 넣어줍니다.

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
