/*
 * Turns a scenario XML file into command objects. Parse loads the file through ScenarioLoader,
 * splits each line into tokens and passes them to ParseLine. ParseLine matches the first token
 * exactly against the #! keyword table, builds the matching BaseCommand subclass and lets it
 * initialize itself from the remaining tokens. Every recognised command goes into one ordered
 * list, and the event-type ones flagged as starters are also added to a second list, so the same
 * object appears in both. Lines with an empty or unknown keyword produce no command.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 스토리 커맨드 리스트
public static class ScenarioParser
{
    /// <summary>
    /// Keywords are compared with ==, so matching is exact, case-sensitive text including the #!
    /// prefix. Each value must differ from the others, because the first matching branch in
    /// ParseLine wins.
    /// </summary>
    public static string s_CMD_ONSTART = "#!OnStartEvent";
    public static string s_CMD_WAVECOUNT = "#!WaveCountEvent";
    public static string s_CMD_WAVESTART = "#!WaveStartEvent";
    public static string s_CMD_WAVESTARTANDMP = "#!WaveStartAndMPEvent";
    public static string s_CMD_WAVESTARTANDMOB = "#!WaveStartAndMobEvent";
    public static string s_CMD_STAGECLEAR = "#!StageClearEvent";
    public static string s_CMD_ONMPFULL = "#!OnMpFullEvent";
    public static string s_CMD_ONLEVELUP = "#!OnLevelupEvent";
    public static string s_CMD_TOUCHWAIT = "#!TouchWait";
    public static string s_CMD_FORCECOUNT = "#!ForceCount";
    public static string s_CMD_TOWEREXIST = "#!TowerExist";
    public static string s_CMD_MONSTERSELECT = "#!MonsterSelect";
    public static string s_CMD_SKILLLEVEL = "#!SkillLevel";
    public static string s_CMD_ISUIOPEN = "#!IsUIOpen";
    public static string s_CMD_ISSGUSE = "#!IsSGUse";
    public static string s_CMD_SETTALKSHOW = "#!SetTalkShow";
    public static string s_CMD_SHOWPC = "#!ShowPC";
    public static string s_CMD_CHANGEPCFACE = "#!ChangePCFace";
    public static string s_CMD_HIDEPC = "#!HidePC";
	public static string s_CMD_LOADUI = "#!LoadUI";
	public static string s_CMD_DELUI = "#!DelUI";
    public static string s_CMD_OBJECTADD = "#!ObjectAdd";
    public static string s_CMD_OBJECTREMOVE = "#!ObjectRemove";
    public static string s_CMD_OBJECTMOVE = "#!ObjectMove";
    public static string s_CMD_OBJECTROTATE = "#!ObjectRotate";
    public static string s_CMD_SETNAME = "#!SetName";
    public static string s_CMD_SETTEXT = "#!SetText";
    public static string s_CMD_CLEARTEXT = "#!ClearText";
    public static string s_CMD_OPENUI = "#!OpenUI";
    public static string s_CMD_CLOSEALLUI = "#!CloseAllUI";
    public static string s_CMD_SETTIMESCALE = "#!SetTimeScale";
	public static string s_CMD_ENDSCENARIO = "#!EndScenario";
	public static string s_CMD_SETPLAYERSTAT = "#!SetPlayerStat";
    public static string s_CMD_SETPLAYERSGFULL = "#!SetPlayerSGFull";
    public static string s_CMD_SETPLAYERMPFULL = "#!SetPlayerMpFull";
    public static string s_CMD_SETENABLEUI = "#!SetEnableUI";
    public static string s_CMD_SETWAVEREMAINTIME = "#!SetWaveRemainTime";
    public static string s_CMD_SLEEPTONEXTEVENT = "#!SleepToNextEvent";
    public static string s_CMD_SETMOBSELECTMARK = "#!SetMobSelectMark";
    public static string s_CMD_OBJECTANIMATION = "#!ObjectAnimation";
    public static string s_CMD_CAMERASHAKE = "#!CameraShake";
    public static string s_CMD_PLAYEFFECT = "#!PlayEffect";
    public static string s_CMD_SETCAMERAVAL = "#!SetCameraVal"; 

    //-- 스토리 기본 명령어들..
    public static bool Parse(string XMLFile, out List<BaseCommand> retCmdList, out List<BaseCommand> retCheckerList)
    {
        retCmdList = new List<BaseCommand>();
        retCheckerList = new List<BaseCommand>();

        ScenarioLoader _loader = new ScenarioLoader();
        _loader.Load(XMLFile);
        if(null == _loader._Data)
        {
            return false;
        }

        List<string> _strList = null;
        // Lines are processed in file order, which sets the order of retCmdList.
        for(int strIdx = 0 ; strIdx < _loader.GetSize(); strIdx++)
        {
            BaseCommand _cmd = null;
            bool isStarter = false;
            _loader.GetLineToStringArray(strIdx, out _strList);        
            // retCmdList.Count is the index this command will take if added, because skipped lines
            // add nothing. Example: for OnStart, then an unknown keyword, then TouchWait,
            // TouchWait receives index 1.
            ParseLine(retCmdList.Count, _strList, out isStarter ,out _cmd);
            if(null != _cmd)
            {
                retCmdList.Add(_cmd);

                // 이벤트 체커 추출
                if(isStarter)
                {
                    // The checker list holds the same object references as retCmdList, not
                    // separate copies.
                    retCheckerList.Add(_cmd);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Precondition: strList has at least one entry, since element 0 is read unconditionally. The
    /// list is changed in place: removing the keyword leaves only the arguments for Init. The
    /// method always returns true; an unrecognised keyword shows only as a null retCmd.
    /// </summary>
    public static bool ParseLine(int NextIndex, List<string> strList, out bool retStarter, out BaseCommand retCmd)
    {
        retCmd = null;
        retStarter = false;

        string cmd = strList[0];
        strList.RemoveAt(0);

        // The starter branches, OnStart through OnLevelup, set retStarter so Parse also records
        // them as event checkers.
        if(s_CMD_ONSTART == cmd )
        {
            retCmd = new CmdOnStartEvent( );
            retStarter = true;
        }
        else if(s_CMD_WAVECOUNT == cmd )
        {
            retCmd = new CmdWaveCountEvent();
            retStarter = true;
        }
        else if(s_CMD_WAVESTART == cmd )
        {
            retCmd = new CmdWaveStartEvent();
            retStarter = true;
        }
        else if(s_CMD_WAVESTARTANDMP == cmd )
        {
            retCmd = new CmdWaveStartAndMpEvent();
            retStarter = true;
        }
        else if(s_CMD_WAVESTARTANDMOB == cmd)
        {
            retCmd = new CmdWaveStartAndMobEvent();
            retStarter = true;
        }
        else if(s_CMD_STAGECLEAR == cmd )
        {
            retCmd = new CmdStageClearEvent();
            retStarter = true;
        }
        else if( s_CMD_ONMPFULL == cmd)
        {
            retCmd = new CmdOnMpFullEvent();
            retStarter = true;
        }
        else if( s_CMD_ONLEVELUP == cmd)
        {
            retCmd = new CmdOnLevelupEvent();
            retStarter = true;
        }
        else if(s_CMD_TOUCHWAIT == cmd)
        {
            // Checker and Act commands are built the same way but are not starters, so they appear
            // only in retCmdList.
            retCmd = new CmdTouchWaitChecker();
        }
        else if(s_CMD_FORCECOUNT == cmd)
        {
            retCmd = new CmdForceCountChecker();
        }
        else if(s_CMD_TOWEREXIST == cmd)
        {
            retCmd = new CmdTowerExistChecker();
        }
        else if(s_CMD_MONSTERSELECT == cmd)
        {
            retCmd = new CmdMonsterSelectChecker();
        }
        else if(s_CMD_SKILLLEVEL == cmd)
        {
            retCmd = new CmdSkillLevelChecker();
        }
        else if(s_CMD_ISUIOPEN == cmd)
        {
            retCmd = new CmdIsUIOpenChecker();
        }
        else if(s_CMD_ISSGUSE == cmd)
        {
            retCmd = new CmdIsSGUseChecker();
        }
        else if(s_CMD_SETTALKSHOW == cmd)
        {
            retCmd = new CmdSetTalkShowAct();
        }
        else if(s_CMD_SHOWPC == cmd)
        {
            retCmd = new CmdShowPCAct();
        }
        else if(s_CMD_CHANGEPCFACE == cmd)
        {
            retCmd = new CmdChangeFaceAct();
        }
        else if(s_CMD_HIDEPC == cmd)
        {
            retCmd = new CmdHidePCAct();
        }
		else if(s_CMD_LOADUI == cmd)
		{
			retCmd = new CmdLoadUIAct();
		}
		else if(s_CMD_DELUI == cmd)
		{
			retCmd = new CmdDelUIAct();
		}
        else if(s_CMD_OBJECTADD == cmd)
        {
            retCmd = new CmdObjectAddAct();
        }
        else if(s_CMD_OBJECTREMOVE == cmd)
        {
            retCmd = new CmdObjectRemoveAct();
        }
        else if(s_CMD_OBJECTMOVE == cmd)
        {
            retCmd = new CmdObjectMoveAct();
        }
        else if(s_CMD_OBJECTROTATE == cmd)
        {
            retCmd = new CmdObjectRotateAct();
        }
        else if(s_CMD_SETNAME == cmd)
        {
            retCmd = new CmdSetNameAct();
        }
        else if(s_CMD_SETTEXT == cmd)
        {
            retCmd = new CmdSetTextAct();
        }
        else if(s_CMD_CLEARTEXT == cmd)
        {
            retCmd = new CmdClearText();
        }
        else if(s_CMD_OPENUI == cmd)
        {
            retCmd = new CmdOpenUIAct();
        }
        else if(s_CMD_CLOSEALLUI == cmd)
        {
            retCmd = new CmdCloseAllUIAct();
        }
        else if(s_CMD_SETTIMESCALE == cmd)
        {
            retCmd = new CmdSetTimeScaleAct();
        }
        else if(s_CMD_ENDSCENARIO == cmd)
        {
            retCmd = new CmdEndScenarioAct();
        }
        else if(s_CMD_SETPLAYERSTAT == cmd)
        {
            retCmd = new CmdSetPlayerStatAct();
        }
        else if(s_CMD_SETPLAYERSGFULL == cmd)
        {
            retCmd = new CmdSetPlayerSGFullAct();
        }
        else if(s_CMD_SETPLAYERMPFULL == cmd)
        {
            retCmd = new CmdSetPlayerMpFullAct();
        }
        else if(s_CMD_SETENABLEUI == cmd)
        {
            retCmd = new CmdSetEnableUIAct();
        }
        else if(s_CMD_SETWAVEREMAINTIME == cmd)
        {
            retCmd = new CmdSetWaveRemainTimeAct();
        }
        else if(s_CMD_SLEEPTONEXTEVENT == cmd) 
        {
            retCmd = new CmdSleepToNextEventAct();
        }
        else if(s_CMD_SETMOBSELECTMARK == cmd)
        {
            retCmd = new CmdSetMobSelectMarkAct();
        }
        else if(s_CMD_OBJECTANIMATION == cmd)
        {
            retCmd = new CmdObjectAnimationAct();
        }
        else if(s_CMD_CAMERASHAKE == cmd)
        {
            retCmd = new CmdCameraShakeAct();
        }
        else if(s_CMD_PLAYEFFECT == cmd)
        {
            retCmd = new CmdPlayEffectAct();
        }
        else if(s_CMD_SETCAMERAVAL == cmd)
        {
            retCmd = new CmdSetCameraValAct();
        }
        else
        {
            // Empty keywords are skipped silently; only non-empty unknown ones are reported as
            // errors.
            if (null != cmd && string.Empty != cmd)
            {
                cUtility.Error("ScenarioParser::ParseLine() Unknown Command - ", cmd);
            }
            retCmd = null;
        }

        if(null != retCmd)
        {
            // Init receives the command's own index in the final list plus its argument tokens,
            // with the keyword already removed.
            retCmd.Init(NextIndex, strList);
        }
        
        return true;
    }
}
