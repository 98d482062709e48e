// Scene_Main: the main menu.
using UnityEngine;

public static partial class Scenes
{
	static void BuildMain()
	{
		BuildCommon();
		MainUIManager mgr = Add<MainUIManager>("MainUIManager", null);
		mgr._MainUI = Add<MainUI>("MainUI", mgr.transform);
		mgr._YesNoPopupScr = Add<YesNoPopup>("YesNoPopup", mgr.transform);
		// The main menu has one screen, which is also the default.
		mgr.screens = new Screen2D[] { mgr._MainUI };
		mgr._default = mgr._MainUI;
		// This runs after the manager's fields are set, so only fields still empty get generated
		// child objects.
		EngineHost.FillEmptyReferences(mgr.gameObject);

		TextMainMenu texts = new TextMainMenu();
		texts.Load();
		AddTexts(texts.GetSize(), texts.GetTargetObject);
	}
}
