/*
 * Scene component that, on Start, passes its set episode, stage, path and destination counts to
 * the GameManager.
 */
using UnityEngine;

public class Notify : MonoBehaviour
{
    public int _Episode;
    public int _StageNum;
    public int _PathCount;
    public int _DestCount;

    void Start()
    {
        GameObject obj = GameObject.Find( "GameManager" );
        GameManager GMgr = obj.GetComponent<GameManager>();

        GMgr.OnSceneStartNotify( _Episode, _StageNum, _PathCount, _DestCount );

    }
};
