/*
 * Scenario command that spawns a character prefab under the scenario UI with a set position and
 * scale. It then hides every numbered face child except the one that was requested. Load failure
 * is logged, and the command still reports completion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdShowPCAct : BaseCommand
{
    /// <summary>
    /// Face children are looked up as Face0, Face1, and so on.
    /// </summary>
    public static string s_FACENAME_FORMAT = "Face{0}";
    
    public string  _ObjName;
    public string  _Prefab;
    public string  _FaceNode;
    public Vector3 _Pos;
    public Vector3 _Scale;

    public CmdShowPCAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.ShowPC;

        _Index = Index;

        _ObjName  = ArrStr[0];
        _Prefab   = ArrStr[1];
        _FaceNode = ArrStr[2];
        _Pos.x = (float)double.Parse( ArrStr[3], CultureInfo.InvariantCulture );
        // The Y value from data is negated, so 100 in the data becomes a local Y of -100.
        _Pos.y = -(float)double.Parse(ArrStr[4], CultureInfo.InvariantCulture);
        _Pos.z = (float)double.Parse(ArrStr[5], CultureInfo.InvariantCulture);
        _Scale.x = (float)double.Parse(ArrStr[6], CultureInfo.InvariantCulture);
        _Scale.y = (float)double.Parse(ArrStr[7], CultureInfo.InvariantCulture);
        // Only X and Y scale come from data. Z scale stays at 1.
        _Scale.z = 1.0f;

        return true;
    }

    public override bool Run()
    {
        GameObject obj = Resources.Load( _Prefab ) as GameObject;
        if ( null == obj )
        {
            cUtility.Error( "CmdShowPCAct::Run - Resources.Load(", _Prefab, ") - Failed!!" );
            return true;
        }
        obj = ( GameObject )GameObject.Instantiate( obj );
        obj.name = _ObjName;
        // The object is parented before local position and scale are set, so both are relative to
        // the scenario UI transform.
        obj.transform.parent = GamePlayUIManager.s_Inst._ScenarioUI._Trans;
        obj.transform.localPosition = _Pos;
        obj.transform.localScale = _Scale;

        // hide other face
        Transform face;
        int       num = -1;
        // Names are probed from Face0 upward and the loop stops at the first missing name, so
        // faces must be numbered with no gaps. With Face0 to Face2 and _FaceNode "Face1", Face0
        // and Face2 are made transparent, and the loop ends when Face3 is not found.
        do
        {
            ++num;
            string faceName = string.Format( s_FACENAME_FORMAT, num );
            face = cUtility.FindObjectByName( obj.transform, faceName );
            if ( null != face
                 && faceName != _FaceNode )
            {
                Color alphaColor = Color.white;
                alphaColor.a = 0.0f;
                // Hiding sets the material to white with zero alpha. The requested face's material
                // is left untouched.
                face.renderer.material.color = alphaColor;
            }
        }
        while ( null != face );

        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
