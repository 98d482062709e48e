/*
 * Asks whether to quit when Escape is pressed: each press flips the flag that InputUpdate returns,
 * and OnGUI draws the dialog only while that flag is set.
 */
using UnityEngine;

// 뒤로가기 키를 누르면 게임 종료를 묻는다.
public class AppQuit
{
	public static string	s_QUIT_MSG	= "Quit the game?";
	public static string	s_YES		= "Yes";
	public static string	s_NO		= "No";

	private bool			_IsAsking	= false;

	// 뒤로가기 키 입력을 처리했으면 true
	public bool InputUpdate()
	{
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			_IsAsking = !_IsAsking;
		}
		return _IsAsking;
	}

	public void OnGUI()
	{
		if( !_IsAsking )	return;

		// The dialog is half the screen wide and three tenths high, centred: on an 800x600 screen
		// it is 400x180 at (200, 210).
		float	W = Screen.width * 0.5f;
		float	H = Screen.height * 0.3f;
		GUI.BeginGroup( new Rect( ( Screen.width - W ) * 0.5f, ( Screen.height - H ) * 0.5f, W, H ) );
		GUI.Box( new Rect( 0, 0, W, H ), s_QUIT_MSG );
		if( GUI.Button( new Rect( W * 0.1f, H * 0.6f, W * 0.35f, H * 0.3f ), s_YES ) )
		{
			Application.Quit();
		}
		if( GUI.Button( new Rect( W * 0.55f, H * 0.6f, W * 0.35f, H * 0.3f ), s_NO ) )
		{
			_IsAsking = false;
		}
		GUI.EndGroup();
	}
}
