/*
 * Shows the result screen after a cleared stage: a rank sprite chosen from the gate's remaining
 * HP, the remaining HP, kill and miss counts, and an OK button that returns to stage selection.
 * Init hides every rank sprite and blanks the texts. SetResultData then shows the one rank
 * returned by GenerateRank and stores it on the monster manager.
 */
using UnityEngine;

public class GameClearUI : Screen2D
{
    public Button2D _btnOK              = null;
    public Element2D _staSRank          = null;
    public Element2D _staARank          = null;
    public Element2D _staBRank          = null;
    public Element2D _staCRank          = null;
    public Element2D _staDRank          = null;
    public TextMesh _txtGateHP          = null;
    public TextMesh _txtKill            = null;
    public TextMesh _txtMiss            = null;

    protected override void Init()
    {
        _staSRank.Visible = false;
        _staARank.Visible = false;
        _staBRank.Visible = false;
        _staCRank.Visible = false;
        _staDRank.Visible = false;

        _txtGateHP.text = string.Empty;
        _txtKill.text	= string.Empty;
        _txtMiss.text	= string.Empty;

        _btnOK.AddEventListener("press", OnOK);

        if ( false == InitButtonSounds () )
        {
            cUtility.Assert ( false );
        }
    }
    public void SetResultData(int MaxGateHP,int GateHPRemain, int MobKillCount, int MissCount)
    {
        eRANK eR = GenerateRank(MaxGateHP, GateHPRemain);
        switch(eR)
        {
            case eRANK.S: _staSRank.Visible = true;
                break;
            case eRANK.A: _staARank.Visible = true;
                break;
            case eRANK.B: _staBRank.Visible = true;
                break;
            case eRANK.C: _staCRank.Visible = true;
                break;
            case eRANK.D: _staDRank.Visible = true;
                break;
        }
        _txtGateHP.text = GateHPRemain.ToString();
        _txtKill.text = MobKillCount.ToString();
        _txtMiss.text = MissCount.ToString();
        // The rank is kept as its integer value on the monster manager.
        GameManager.s_Inst._MonsterMgr._ClearRank = (int)eR;
    }

    public void OnOK( Event2D e )
    {
        // 부모를 통해서 다시 초기화면으로...
        // sound
        SoundManager.s_Inst.PlayEffect( Camera.main.transform.position, _btnOK._ClickSoundStr );

        GameManager.s_Inst.LoadSceneStageSelect();
    }

    // foots -----

    private eRANK GenerateRank(int Max, int Remain)
    {
        // A full gate, including 0 of 0, is rank S and never reaches the division.
        if ( Max == Remain )
            return eRANK.S;

        // Ratio bands: 0.9 and up is A, 0.75 and up is B, 0.5 and up is C, and anything lower is
        // D. For example, 160 of 200 gives 0.8, a B.
        double fResult = (double)Remain / (double)Max;

        // <10%
        if( 0.9 <= fResult )
            return eRANK.A;

        // <25%
        if( 0.75 <= fResult )
            return eRANK.B;

        // <50%
        if(0.5 <= fResult)
            return eRANK.C;

        // >= 50%
        return eRANK.D;
    }

    /// <summary>
    /// Registers the OK button's click sound. It returns false without a SoundManager or if AddClip
    /// fails, which Init turns into an assertion.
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
