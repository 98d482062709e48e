using UnityEngine;
 
public class BillBoard : MonoBehaviour {
	
	private Transform _Trans;
	private Transform _Cam;
	
	void Awake()
	{
		_Trans = transform;
		// Camera.main is read once here, so it must exist at Awake.
		_Cam = Camera.main.transform;
	}

	// Update is called once per frame
	void Update () {
		
		_Trans.LookAt(_Cam.position);
	}
}
