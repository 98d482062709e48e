// The game's scenes, built in code as Unity would load them from the scene files: their root objects, the components
// on them and the references the editor would have set. EngineHost fills every other empty component field.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("Scene_Main", BuildMain);
		EngineHost.RegisterScene("Scene_StageSelect", BuildStageSelect);
		EngineHost.RegisterScene("Scene_GamePlay", BuildGamePlay);
	}

	static GameObject Obj(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	// What every scene has: a main camera, the sound manager and the fonts.
	static void BuildCommon()
	{
		Camera cam = Add<Camera>("Main Camera", null);
		cam.transform.position = new Vector3(0, 30, -20);
		cam.transform.rotation = Quaternion.Euler(new Vector3(55, 0, 0));
		Add<SoundManager>(SoundManager.s_SOUNDMGR_NAME, null);
		Fonts fonts = Add<Fonts>("Fonts", null);
		fonts._Kor_EngFont = Resources.Load("Fonts/Kor_Eng") as Font;
		fonts._ChanaFont = Resources.Load("Fonts/Chana") as Font;
		fonts._JapanFont = Resources.Load("Fonts/Japan") as Font;
		fonts._SpainFont = Resources.Load("Fonts/Spain") as Font;
	}

	// The localised texts that the scene's text table names and no screen holds: plain text objects.
	static void AddTexts(int count, Func<int, string> name)
	{
		for (int i = 0; i < count; i++)
			if (GameObject.Find(name(i)) == null) Add<TextMesh>(name(i), null);
	}
}
