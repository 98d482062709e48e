// Scene_StageSelect: the stage select. Its pages (UI/EpisodeSet) and the continue page (UI/ContinueScreen) are made by
// StageSelecUIManager at run time.
using UnityEngine;

public static partial class Scenes
{
	static void BuildStageSelect()
	{
		BuildCommon();
		EngineHost.LeftEmpty.Add("StageSelecUIManager._Continue");
		StageSelecUIManager mgr = Add<StageSelecUIManager>("StageSelecUIManager", null);
		mgr._MenuUI = Add<MenuUI>("MenuUI", mgr.transform);
		mgr._StageDetailUI = Add<StageDetailUI>("StageDetailUI", mgr.transform);
		mgr._YesNoPopupUI = Add<YesNoPopup>("YesNoPopup", mgr.transform);

		// The message line and the loading timer lie outside the detail popup: the continue page writes to the one and
		// the Tutorial button and the continue page show the other while the popup is hidden. The timer starts hidden.
		StageDetailUI detail = mgr._StageDetailUI;
		detail._txtSysMsg = Add<TextMesh>("_txtSysMsg", mgr.transform);
		detail._staLoadTimer = Label("_staLoadTimer", mgr.transform, "Loading").transform;
		detail._staLoadTimer.renderer.enabled = false;
		// The popup's art, labelled so that a shown one reads in the host: difficulty, rank mark.
		detail._staNormal = Label("_staNormal", detail.transform, "Normal").gameObject.AddComponent<Element2D>();
		detail._staHard = Label("_staHard", detail.transform, "Hard").gameObject.AddComponent<Element2D>();
		detail._staHell = Label("_staHell", detail.transform, "Hell").gameObject.AddComponent<Element2D>();
		detail._RankS = Label("_RankS", detail.transform, "S").transform;
		detail._RankA = Label("_RankA", detail.transform, "A").transform;
		detail._RankB = Label("_RankB", detail.transform, "B").transform;
		detail._RankC = Label("_RankC", detail.transform, "C").transform;
		detail._RankD = Label("_RankD", detail.transform, "D").transform;
		EngineHost.FillEmptyReferences(mgr.gameObject);
	}

	static TextMesh Label(string name, Transform parent, string text)
	{
		TextMesh label = Add<TextMesh>(name, parent);
		label.text = text;
		return label;
	}
}
