/*
 * Scenario command that either spawns a copy of a prefab above every monster not in the Deaded
 * state, or destroys the copies placed earlier. Init reads a name and a load flag, and reads a
 * prefab path and vertical offset only when loading. Run does all the work in one call and always
 * reports completion. Each copy is named with the given name plus a running number from the static
 * counter, so a later unload command with the same name can find the copies by name and then reset
 * the counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public class CmdSetMobSelectMarkAct : BaseCommand
{
    /// <summary>
    /// Shared by every instance: the number of marks spawned since the last unload. The unload loop
    /// probes suffixes 0 to count-1.
    /// </summary>
    public static int s_LastPlacedCount = 0;

    public string _Name;
    public string _Prefab;
    public float _YOffset;
    public bool  _IsLoad;

    public CmdSetMobSelectMarkAct() : base() { }

    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.SetMobSelectMark;

        _Index = Index;
        _Name = ArrStr[0];
        // The cast truncates, so "1" or "2.7" means load, while "0" or "0.9" means unload.
        _IsLoad = (0 == (int)double.Parse(ArrStr[1])) ? false : true;
        if ( _IsLoad )
        {
            _Prefab  = ArrStr[2];
            _YOffset = (float)double.Parse( ArrStr[3], CultureInfo.InvariantCulture );
        }
        return true;
    }

    public override bool Run()
    {
        if (_IsLoad)
        {
            GameObject prefab = Resources.Load(_Prefab) as GameObject;
            if ( null == prefab )
            {
                cUtility.Error("CmdSetMobSelectMarkAct::Run() - Load Failed!! - ", _Prefab );
                return true;
            }     

            foreach(var pair in GameManager.s_Inst._MonsterMgr._Monsters )
            {
                MonsterAI mob = pair.Value;
                if ( mob._eState != eMonsterState.Deaded )
                {
                    GameObject obj = GameObject.Instantiate( prefab ) as GameObject;
                    Vector3 vPos = mob._Trans.position;
                    vPos.y += _YOffset;
                    obj.transform.position = vPos;
                    // The counter is not reset between loads, so two loads over three live
                    // monsters each give suffixes 0 to 5.
                    obj.name = _Name + s_LastPlacedCount.ToString();
                    ++s_LastPlacedCount;
                }
            }
        }
        else
        {
            for ( int i = 0; i < s_LastPlacedCount; ++i )
            {
                GameObject obj = GameObject.Find( _Name + i.ToString() );
                if ( null != obj )
                    GameObject.Destroy( obj );
                else
                {
                    cUtility.Error("CmdSetMobSelectMarkAct::Run() - GameObject.Find( ", _Name + i.ToString(), " ) - Failed !!");
                    continue;
                }
            }
            // The counter is reset even when some lookups logged an error.
            s_LastPlacedCount = 0;
        }
        
        return true;
    }

    public override bool CheckStart()
    {
        return false;
    }
}
