/*
 * Cross-fades two named parts of a scenario UI object, fading one material out while the other
 * fades in over a set time. Run is polled repeatedly. The first call finds the nodes and sets the
 * end time through SetActive, and later calls go to ActiveRun until the fade is over. Timing uses
 * real time since startup, so the game time scale has no effect on it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdChangeFaceAct : BaseCommand
{
    public string _TargetName;
    public string _HideNode;
    public string _ShowNode;

    public float _ApplyTime;
    public float _ApplyEndTime;

    public Material _HideingMat;
    public Material _ShowingMat;

    /// <summary>
    /// Set only after SetActive finds both nodes; it switches Run from setup to fading.
    /// </summary>
    public bool _IsActive = false;

    public static Color s_HIDECOLOR = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    public static Color s_SHOWCOLOR = Color.white;

    public CmdChangeFaceAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ChangePCFace;
        _Index = Index;

        _TargetName = ArrStr[0];

        _HideNode    = ArrStr[1];
        _ShowNode    = ArrStr[2];

        // Fade length in seconds.
        _ApplyTime = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);

        return true;
    }
 
    public override bool Run() 
    {
        if (false == _IsActive)       // 시작 시간 설정
        {
            // A missing target or node ends the command at once and leaves both faces unchanged.
            if (false == SetActive())
            {
                return true;
            }
        }
        else
        {
            return ActiveRun();
        }

        // Setup succeeded; the fade itself starts on the next call.
        return false;
    }

    public override bool CheckStart() { return false; }

    private bool SetActive()
    {
        Transform trsTarget = cUtility.FindObjectByName(GamePlayUIManager.s_Inst._ScenarioUI._Trans, _TargetName);

        if (null != trsTarget)
        {
            Transform trsRoot = trsTarget.transform;

            Transform trsHideNode = cUtility.FindObjectByName(trsRoot, _HideNode);
            if (null == trsHideNode)
            {
                cUtility.Error("CmdChangeFaceAct::SetActive - cUtility.FindObjectByName(", _HideNode , ") Failed!!");
                return false;
            }
            _HideingMat = trsHideNode.renderer.material;

            Transform trsShowNode = cUtility.FindObjectByName(trsRoot, _ShowNode);
            if (null == trsShowNode)
            {
                cUtility.Error("CmdChangeFaceAct::SetActive - cUtility.FindObjectByName(", _ShowNode, ") Failed!!");
                return false;
            }
            _ShowingMat = trsShowNode.renderer.material;

            _ApplyEndTime = _ApplyTime + Time.realtimeSinceStartup;
        }
        else
        {
            cUtility.Error("CmdChangeFaceAct::SetActive - Target Object Not Found!! - ", _TargetName);
            return false;
        }

        _IsActive = true;
        return true;
    } 

    private bool ActiveRun()
    {
        // Past the end time, both materials snap to fully shown and fully hidden so that no
        // partial alpha is left.
        if (_ApplyEndTime < Time.realtimeSinceStartup)
        {
            _ShowingMat.color = s_SHOWCOLOR;
            _HideingMat.color = s_HIDECOLOR;
            return true;
        }

        // fRatio is the fraction of time still left and falls from 1 to 0. With _ApplyTime 2 and
        // 0.5 s left it is 0.25, which gives the shown material alpha 0.75 and the hidden one
        // 0.25.
        float fRatio = (_ApplyEndTime - Time.realtimeSinceStartup) / _ApplyTime;
        Color _col = Color.white;
        _col.a = 1.0f - fRatio;
        _ShowingMat.color = _col;
        _col.a = fRatio;
        _HideingMat.color = _col;

        return false;
    }
}
