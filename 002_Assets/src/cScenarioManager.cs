/*
 * Plays a stage's scripted events. Initialize parses a scenario into a command list and a list of
 * start checkers, and Update either polls the checkers or steps through the commands. A checker
 * that fires is removed, and play starts at the command after its index. SetEndScenario and
 * SetSleepMode stop playback; the latter resumes at a given index after a real-time delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenarioManager
{
    /// <summary>
    /// E.g. episode 1, stage 3 gives "Scenario1_3".
    /// </summary>
    public static string s_STAGE_SCENARIO_FORMAT = "Scenario{0}_{1}";

    public List<BaseCommand> _CommandList;
    public List<BaseCommand> _StartCheckerList;
    public int _CurIdx = -1;

    public bool _IsEventMode;

    public float _EventAwakeTime;

    public bool _IsTutorial;

    public bool Initialize( int Episode, int Stage )
    {
        string RscName =
            string.Format( s_STAGE_SCENARIO_FORMAT,
            Episode, Stage );

        // if tutorial
        if ( Episode == 0 && Stage == 0)
        {
            MobileStateWatcher.HideAD();
            ScenarioParser.Parse( "ScenarioTutorial", out _CommandList, out _StartCheckerList );
            _IsTutorial = true;
        }
        // else Stage ScenarioLoading
        else
            ScenarioParser.Parse( RscName, out _CommandList, out _StartCheckerList );

        return true;
    }

    public void Update()
    {
        // While sleeping, nothing else runs; realtimeSinceStartup ignores time scale, so a paused
        // game still wakes.
        if ( _EventAwakeTime != 0 )
        {
            if ( _EventAwakeTime < Time.realtimeSinceStartup )
            {
                _IsEventMode = true;
                _EventAwakeTime = 0;
            }

            return;
        }

        if ( !_IsEventMode )
        {
            BaseCommand TargetCmd = null;
            foreach ( BaseCommand Checker in _StartCheckerList )
            {
                if ( Checker.CheckStart() )
                {
                    _IsEventMode = true;
                    _CurIdx = Checker._Index + 1;
                    TargetCmd = Checker;
                    break;
                }
            }


            if ( null != TargetCmd )
            {
                // Removed after the loop so the list is not changed mid-iteration; each checker
                // can start play only once.
                _StartCheckerList.Remove( TargetCmd );
            }
        }
        else
        {
            // The current command runs each frame until Run returns true, then play moves to the
            // next index.
            if ( _CommandList[_CurIdx].Run() )
            {
                _CurIdx++;
            }
        }
    }

    public void SetEndScenario()
    {
        _IsEventMode = false;
        _CurIdx = -1;
    }

    public void SetSleepMode( float SleepTime, int NextIndex )
    {
        _IsEventMode = false;
        _CurIdx = NextIndex;
        _EventAwakeTime = SleepTime + Time.realtimeSinceStartup;
    }
};
