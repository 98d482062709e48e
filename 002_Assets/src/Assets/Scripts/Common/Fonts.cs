/*
 * Keeps four fonts set on the component and, once Awake stores this instance in s_Inst, lets
 * callers give one of them to a TextMesh through the matching setter.
 */
using UnityEngine;

// 언어별 폰트를 텍스트에 적용한다.
public class Fonts : MonoBehaviour
{
	public static Fonts	s_Inst;

	public Font			_Kor_EngFont;
	public Font			_ChanaFont;
	public Font			_JapanFont;
	public Font			_SpainFont;

	void Awake()
	{
		// Whichever instance wakes last is the one s_Inst holds; before any Awake runs, it is
		// null.
		s_Inst = this;
	}

	public void SetKor_EngFont( TextMesh Text )	{ SetFont( Text, _Kor_EngFont ); }
	public void SetChanaFont( TextMesh Text )		{ SetFont( Text, _ChanaFont ); }
	public void SetJapanFont( TextMesh Text )		{ SetFont( Text, _JapanFont ); }
	public void SetSpainFont( TextMesh Text )		{ SetFont( Text, _SpainFont ); }

	private void SetFont( TextMesh Text, Font TargetFont )
	{
		Text.font = TargetFont;
	}
}
