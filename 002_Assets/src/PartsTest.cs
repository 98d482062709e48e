/*
 * Debug component that instantiates a body mesh from Resources into a static field at Start. Its
 * OnGUI button sets a flag that the next Update clears while flipping _IsOrg.
 */
using UnityEngine;

public class PartsTest : MonoBehaviour {

	public static GameObject s_HOOD_BODY_OBJ;

	public static string s_HOOD_BODY = "Player/sources/mesh/Body_Hood_01";

	public Transform _Trans;
	public GameObject _Body;
	public GameObject _Head;
	public GameObject _Hat;
	public bool _NeedChange;
	public bool _IsOrg = true;

	void Start () {
		// The as cast yields null if the instantiated object is not a GameObject.
		s_HOOD_BODY_OBJ = Instantiate( Resources.Load(s_HOOD_BODY) ) as GameObject;
	}

	void Update () {
	
		// The flag is handed from OnGUI to Update, so each click flips _IsOrg exactly once.
		if( _NeedChange )
		{
			_NeedChange = false;
			_IsOrg = !_IsOrg;

		}

	}

	void OnGUI()
	{

		if( GUI.Button( new Rect( 5.0f, 5.0f, 250.0f, 250.0f ), "BODY" ) )
		{
			_NeedChange = true;
		}

	}


}
