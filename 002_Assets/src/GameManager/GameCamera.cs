using UnityEngine;

// 게임 카메라 : 메인 카메라가 플레이어를 일정 거리/각도에서 내려다보며 따라간다.
// 두 가지 시점 ( ChangeAngle ) 과 두 손가락 줌 ( _CurrZoomDist ) 을 지원.
public class GameCamera : MonoBehaviour
{
	public static float s_NORMAL_ANGLE = 50.0f;			// 기본 시점 : 내려다보는 각도
	public static float s_CHANGED_ANGLE = 80.0f;		// 바뀐 시점 : 거의 위에서 내려다봄
	public static float s_DEFAULT_ZOOMDIST = 14.0f;
	public static float s_MIN_ZOOMDIST = 8.0f;
	public static float s_MAX_ZOOMDIST = 24.0f;
	public static float s_ANGLE_SMOOTHING = 5.0f;

	public Transform _MainCamTrans;						// 메인 카메라 ( 이 컴포넌트가 붙은 곳, 흔들기 대상 )
	public float _CurrZoomDist = s_DEFAULT_ZOOMDIST;	// 따라가는 대상과의 거리

	float _TargetAngle = s_NORMAL_ANGLE;
	float _CurrAngle = s_NORMAL_ANGLE;

	void Awake()
	{
		_MainCamTrans = transform;
	}

	// false : 기본 시점, true : 바뀐 시점
	public void ChangeAngle( bool bChanged )
	{
		_TargetAngle = bChanged ? s_CHANGED_ANGLE : s_NORMAL_ANGLE;
	}

	// 엔진이 매 프레임 부르고, 시나리오 이동(CmdObjectMoveAct)도 직접 부른다. 이벤트 모드여도 멈추지 않는다.
	public void Update()
	{
		float ZoomDelta = cUtility.GetZoomDelta();
		if ( 0.0f != ZoomDelta )
		{
			_CurrZoomDist = Mathf.Clamp( _CurrZoomDist + ZoomDelta, s_MIN_ZOOMDIST, s_MAX_ZOOMDIST );
		}

		_CurrAngle = Mathf.Lerp( _CurrAngle, _TargetAngle, Mathf.Clamp01( s_ANGLE_SMOOTHING * Time.deltaTime ) );

		Quaternion Rot = Quaternion.Euler( new Vector3( _CurrAngle, 0.0f, 0.0f ) );
		Vector3 Focus = GameManager.s_Inst._PlayerScript.transform.position;

		_MainCamTrans.rotation = Rot;
		_MainCamTrans.position = Focus + ( Rot * Vector3.back ) * _CurrZoomDist;
	}
};
