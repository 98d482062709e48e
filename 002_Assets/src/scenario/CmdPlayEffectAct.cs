/*
 * Plays an effect and a sound at a world position, and either one may be left empty in the data.
 * Init registers the named effect and sound with their managers in advance. Run only plays them
 * and completes in one call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdPlayEffectAct : BaseCommand
{
    public string _EffectPrefab;
    public string _SoundPrefab;
    public Vector3 _Pos;
    public float _Duration;

    public CmdPlayEffectAct() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.PlayEffect;
        _Index = Index;

        _EffectPrefab = ArrStr[0];
        // An empty XML value becomes string.Empty so that Run can skip that part; otherwise the
        // effect is registered now, before it is needed.
        if (cUtility.IsEmptyXMLString(_EffectPrefab))
        {
            _EffectPrefab = string.Empty;
        }
        else
        {
            GameManager.s_Inst._EffectMgr.AddInstance(_EffectPrefab);
        }

        // Arguments are effect, position x, y and z, duration, and sound.
        _Pos.x    = (float)double.Parse(ArrStr[1], CultureInfo.InvariantCulture);
        _Pos.y    = (float)double.Parse(ArrStr[2], CultureInfo.InvariantCulture);
        _Pos.z    = (float)double.Parse(ArrStr[3], CultureInfo.InvariantCulture);
        
        _Duration = (float)double.Parse(ArrStr[4], CultureInfo.InvariantCulture);

        _SoundPrefab = ArrStr[5];
        if (cUtility.IsEmptyXMLString(_SoundPrefab))
        {
            _SoundPrefab = string.Empty;
        }
        else
        {
            SoundManager.s_Inst.AddClip(_SoundPrefab);
        }

        return true;
    }
 
    public override bool Run() 
    {
        // With an empty effect and a named sound, only the sound plays.
        if (string.Empty != _EffectPrefab)
        {
            // The effect plays with no rotation and unit scale, and the duration is passed to the
            // effect manager.
            GameManager.s_Inst._EffectMgr.Play(_Pos, Quaternion.identity, Vector3.one, _EffectPrefab, _Duration);
        }

        if (string.Empty != _SoundPrefab)
        {
            SoundManager.s_Inst.PlayEffect(_Pos, _SoundPrefab);
        }

        return true;
    }

    public override bool CheckStart() { return false; }
}
