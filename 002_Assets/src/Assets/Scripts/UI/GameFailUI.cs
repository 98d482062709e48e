/*
 * Shows the stage-failed screen, whose single OK button plays its click sound and loads the stage
 * selection scene.
 */
using UnityEngine;

public class GameFailUI : Screen2D
{
    public Button2D _btnOK = null;

    protected override void Init()
    {
        _btnOK.AddEventListener("press", OnOK);

        if ( false == InitButtonSounds () )
        {
            cUtility.Assert ( false );
        }
    }

    public void OnOK( Event2D e )
    {
        // 부모를 통해서 다시 초기화면으로...
        // sound
        SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnOK._ClickSoundStr );

        GameManager.s_Inst.LoadSceneStageSelect();
    }

    /// <summary>
    /// Builds the OK click-sound path, stores it on the button for OnOK and registers it. False
    /// means there is no SoundManager or AddClip failed, and Init asserts on that.
    /// </summary>
    private bool InitButtonSounds()
    {
        string Path = SoundManager.s_PATH_BUTTONSOUNDPATH;
        SoundManager Sound = SoundManager.s_Inst;
        if ( null == Sound )
            return false;

        if ( null != _btnOK._ClickSound && false == cUtility.IsEmptyString( _btnOK._ClickSound.name ) )
        {
            string SoundString = Path + _btnOK._ClickSound.name;
            _btnOK._ClickSoundStr = SoundString;
            if ( false == Sound.AddClip ( SoundString ) )
                return false;
        }

        return true;
    }

}
