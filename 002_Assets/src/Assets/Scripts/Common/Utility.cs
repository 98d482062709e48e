/*
 * Static helpers for logging errors from up to seven string pieces, reading touch input (pinch
 * zoom and one-finger drag), and walking a Transform tree depth-first to find, fade, show or hide
 * objects. They also snap positions to the grid and convert world positions to UI positions. None
 * of them keep state, and the recursive walks visit each node before its children.
 */
using UnityEngine;

public class cUtility { 
	#region Debug Print
	/// <summary>
	/// Logs a fixed message when Condition is false, and execution continues either way.
	/// </summary>
	public static void Assert(bool Condition) {
		if(!Condition) {
			Error("ASSERT!!");
		}
	}
	
	/// <summary>
	/// Each shorter overload pads the missing pieces with empty strings and forwards the call, so
	/// every call ends in the seven-piece form, which logs the plain concatenation with no
	/// separators.
	/// </summary>
	public static void Error(string P1) {
		Error(P1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);	
	}
	public static void Error(string P1, string P2) {
		Error(P1, P2, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);	
	}
	public static void Error(string P1, string P2, string P3) {
		Error(P1, P2, P3, string.Empty, string.Empty, string.Empty, string.Empty);	
	}
	public static void Error(string P1, string P2, string P3, string P4) {
		Error(P1, P2, P3, P4, string.Empty, string.Empty, string.Empty);	
	}
	public static void Error(string P1, string P2, string P3, string P4, string P5) {
		Error(P1, P2, P3, P4, P5, string.Empty, string.Empty);	
	}
	public static void Error(string P1, string P2, string P3, string P4, string P5, string P6) {
		Error(P1, P2, P3, P4, P5, P6, string.Empty);	
	}
	public static void Error(string P1, string P2, string P3, string P4, string P5, string P6, string P7) {
		Debug.LogError(P1+P2+P3+P4+P5+P6+P7);
	}
	#endregion
	
	#region Touch Input
	/// <summary>
	/// Index i must be below GetTouchCnt(), since the value is read straight from Input.touches.
	/// </summary>
	public static Vector2 GetTouchPos(int i) {
		return Input.touches[i].position;
	}
	public static TouchPhase GetTouchPhase(int i) {
		return Input.touches[i].phase;
	}
	public static int GetTouchCnt() {
		return Input.touchCount;
	}
	/// <summary>
	/// Returns nonzero only with exactly two touches, at least one of them moving. The result is
	/// the drop in finger distance since the last frame divided by 50, so pinching in is positive:
	/// distances of 300 then 200 give (300-200)/50 = 2.
	/// </summary>
	public static float GetZoomDelta() {
		int nTouch = Input.touchCount;
		if(2!=nTouch)	return (0.0f);
        
        // Store both touches.
        Touch FirstTouch 	= Input.touches[0];
        Touch SecondTouch 	= Input.touches[1];
		if(FirstTouch.phase == TouchPhase.Moved || SecondTouch.phase == TouchPhase.Moved) {
			// Find the position in the previous frame of each touch.
	        Vector2 FirstTouchPrevPos = FirstTouch.position - FirstTouch.deltaPosition;
	        Vector2 SecondTouchPrevPos = SecondTouch.position - SecondTouch.deltaPosition;
	
	        // Find the magnitude of the vector (the distance) between the touches in each frame.
	        float prevTouchDeltaMag = (FirstTouchPrevPos - SecondTouchPrevPos).magnitude;
	        float touchDeltaMag = (FirstTouch.position - SecondTouch.position).magnitude;
	
	        // Find the difference in the distances between each frame.
	        return (prevTouchDeltaMag - touchDeltaMag) / 50;	
			
		} else {
			return 0;
		}
	}
	/// <summary>
	/// Gives the last-frame movement of a single finger; with zero or several touches it returns
	/// zero, so a pinch is never read as a drag.
	/// </summary>
	public static Vector2 GetTouchDelta() {
		var nCnt = Input.touchCount;
		if(1!=nCnt)	return (Vector2.zero);
        var Touch = Input.touches[0];
        return (Touch.deltaPosition);
	}
	#endregion
	#region FindObject.
	/// 찾는 넘의 포인터를 깊이우선으로 찾아옴.
	public static Transform FindObjectByName(Transform Target, string Name) {
		if(Target.name == Name) {
			return Target;
		}
		foreach(Transform child in Target) {
			var Ret = FindObjectByName(child, Name);
			if(null != Ret) {
				return Ret;
			}
		}
		return null;
	}
	/// <summary>
	/// Writes alpha into each renderer's material colour; objects without a renderer are skipped,
	/// but their children are still visited.
	/// </summary>
	public static void SetObjectAlphaRecursive(Transform Target, float Alpha) {
		if(null != Target.renderer) {
			var Color = Target.renderer.material.color;
			Color.a = Alpha;
			Target.renderer.material.color = Color;
		}
		foreach(Transform child in Target) {
			SetObjectAlphaRecursive(child, Alpha);	
		}
	}
	#endregion
	#region etc Utility.
	/// 문자열 비어있는지 체크
	public static bool IsEmptyXMLString(string Str) {
		if(null == Str || 0 >= Str.Length) {
			return true;
		}
		/// "0" 일수도 잇기때문에..
		if("0.0" == Str) {
			return true;
		}
		return false;
	}
	public static bool IsEmptyString(string Str) {
		if(null == Str || 0 >= Str.Length) {
			return true;
		}
		return false;
	}
	
	public static void EnableRender(Transform Obj, bool bRender) {
		if(null != Obj.renderer) {
			Obj.renderer.enabled = bRender;
		}
		foreach(Transform child in Obj) {
			EnableRender(child, bRender);
		}
	}
	/// <summary>
	/// Rounds x and z to the nearest whole number and flattens y to zero, so (2.4, 7, -1.6) becomes
	/// (2, 0, -2).
	/// </summary>
	public static Vector3 GetGridPosition(Vector3 vWorldPos) {
		var vGridPos = Vector3.zero;
		vGridPos.y = 0.0f;
		vGridPos.x = Mathf.Round(vWorldPos.x);
        vGridPos.z = Mathf.Round(vWorldPos.z);
        return vGridPos;
	}
	/// <summary>
	/// Returns the first object in depth-first order whose Animation has at least one clip; an
	/// Animation with no clips is passed over.
	/// </summary>
	public static Animation FindAnimationObject(Transform Obj) {
		if(null != Obj.animation && Obj.animation.GetClipCount() > 0) return Obj.animation;
		foreach(Transform child in Obj) {
			var Ret = FindAnimationObject(child);
			if(null != Ret)	return Ret;
		}
		return null;
	}
	/// WorldPos -> InterfaceUI 좌표로 변경.
	public static Vector3 GetWorldPosToUIPos(Vector3 Pos) {
		var retPos = Camera.main.WorldToScreenPoint(Pos);
		retPos.x -= GamePlayUIManager.s_Inst._2DCam.GetScreenWidth()/2.0f;
		retPos.y -= GamePlayUIManager.s_Inst._2DCam.GetScreenHeight()/2.0f;
		return retPos;
	}
	#endregion
}
