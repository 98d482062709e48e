using UnityEngine;

public class cGlobal
{
	// 저장되는 언어 번호: eLanguage 와 같은 값
	public enum LANGUAGE
	{
		ENGLISH		= 0,
		KOREAN		= 1,
		JAPANESE	= 3,
		SPANISH		= 4,
	}
}
