/*
 * Scenario command that writes one line of dialogue to the scenario UI, either all at once or one
 * character at a time. Init picks the text column for the current language and registers the
 * typing sound clip. In slow mode, Run returns false until every character is out, so it is called
 * repeatedly, and it plays the looping typing sound while typing. A tap that ends makes the rest
 * of the line appear on the next call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CmdSetTextAct : BaseCommand
{
    /// <summary>
    /// This clip is registered in Init and looped in Run while typing.
    /// </summary>
    public static string s_TEXTOUT_SOUND_PATH = "Sound/Effect/script_man"; 
    public static float  s_WORD_SLOW_INTERVAL = 0.1f;

    public string _Text;       // 출력할 Text [ Dialog ]
    public int    _LineNum;    // 줄 index
    public bool   _bSlowText;  // 천천히 글자 출력?
    
    // For SlowText
    public float  _PrintInterval;       // 출력 간격
    /// <summary>
    /// Starts at 0, so the first character prints on the first Run.
    /// </summary>
    public float  _NextPrintTime;       // 다음 출력 시간
    public string _OutText;             // 현재까지 출력된 text
    public int    _CurIndex;            // 현재 출력 index
    /// <summary>
    /// An empty value means no typing sound is playing. Otherwise it holds the handle that
    /// PlayEffect returned, which StopTextSound uses.
    /// </summary>
    public string _StopSoundName = string.Empty;

    

    public CmdSetTextAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetText;

        _Index = Index;
        _LineNum  = (int)double.Parse( ArrStr[0] );
        _bSlowText = (0 == (int)double.Parse(ArrStr[1])) ? false : true;
        eLanguage eLang = GameManager.s_Inst._Resource._eLanguage;
        // Columns 2 to 6 follow Korea, English, Chana, Japan, Spain. Any other language leaves
        // _Text null.
        switch ( eLang )
        {
            case eLanguage.Korea:
                _Text = ArrStr[2];
                break;
            case eLanguage.English:
                _Text = ArrStr[3];
                break;
            case eLanguage.Chana:
                _Text = ArrStr[4];
                break;
            case eLanguage.Japan:
                _Text = ArrStr[5];
                break;
            case eLanguage.Spain:
                _Text = ArrStr[6];
                break;
        }

        _PrintInterval = s_WORD_SLOW_INTERVAL;

        SoundManager.s_Inst.AddClip( s_TEXTOUT_SOUND_PATH );

        return true;
    }

    public override bool Run()
    {
        // Once a tap sets _PrintInterval to 0, later calls take the else branch, which shows the
        // whole line, stops the sound and finishes.
        if ( _bSlowText && _PrintInterval != 0.0f )
        {
            // The end of the text has been reached, so the loop sound stops and the command
            // completes.
            if ( _Text.Length <= _CurIndex )
            {
                StopTextSound();
                return true;
            }
            // Only the end of the first touch counts. The current call still prints one character
            // before the skip applies.
            if ( 0 < cUtility.GetTouchCnt() && cUtility.GetTouchPhase( 0 ) == TouchPhase.Ended )
            {
                _PrintInterval = 0.0f;
            }

            // Real time is used, so typing speed ignores Time.timeScale. At 0.1 s, a 20-character
            // line takes about 2 s.
            if (_NextPrintTime < Time.realtimeSinceStartup)
            {
                _OutText += _Text[_CurIndex];
                ++_CurIndex;
                GamePlayUIManager.s_Inst._ScenarioUI.SetLine( _LineNum, _OutText );
                _NextPrintTime = Time.realtimeSinceStartup + _PrintInterval;
            }
            if ( string.Empty == _StopSoundName )
            {
                _StopSoundName = SoundManager.s_Inst.PlayEffect( Vector3.zero, s_TEXTOUT_SOUND_PATH, true );
            }
        }
        else
        {
            GamePlayUIManager.s_Inst._ScenarioUI.SetLine( _LineNum, _Text );
            StopTextSound();
            return true;
        }

        // False keeps the command running so that typing continues.
        return false;
    }

    public override bool CheckStart()
    {
        return false;
    }

    /// <summary>
    /// Stops the loop sound only when a handle is held, then clears the handle so a second call
    /// does nothing.
    /// </summary>
    private void StopTextSound()
    {
        if ( string.Empty != _StopSoundName )
        {
            SoundManager.s_Inst.StopSound( _StopSoundName );
            _StopSoundName = string.Empty;
        }
    }
}
