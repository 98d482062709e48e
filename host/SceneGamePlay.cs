// Scene_GamePlay: the one scene every stage is played in. GameManager loads the chosen stage's map (Map/Stage{E}_{S})
// at run time; the scene holds the cameras, the sound manager before GameManager (its Start must run first), the player
// and the UI screens of GamePlayUIManager.
using System.Globalization;
using System.Text;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] s_PlayerClips = { "anghee_idle", "anghee_walk", "anghee_idle2", "anghee_skillani_01" };

	static void BuildGamePlay()
	{
		// Filled at run time: the player's aura (Effect/Skill_Oora_01), the map's grid, the HP bar's monster, the tower a tap selects.
		foreach (string field in new[] { "Player._AuraScript", "GameManager._GridObj", "MonsterHP._Monster", "TowerUpgradeUI._SelectedTower" })
			EngineHost.LeftEmpty.Add(field);

		BuildCommon();
		GameCamera camScript = Camera.main.gameObject.AddComponent<GameCamera>();
		Camera cam2D = Add<Camera>("2D Camera", null);
		cam2D.orthographic = true;

		GameManager gm = Add<GameManager>("GameManager", null);
		gm._CameraScript = camScript;
		gm._PlayerScript = BuildPlayer();

		GamePlayUIManager mgr = Add<GamePlayUIManager>("GamePlayUIManager", null);
		Transform ui = mgr.transform;
		GamePlayUI gamePlay = Add<GamePlayUI>("GamePlay", ui);
		mgr._GamePlayScr = gamePlay;
		mgr._PauseScr = Add<PauseUI>("Pause", ui);
		mgr._SkillScr = Add<SkillUI>("SkillMenu", ui);
		mgr._TowerPlaceScr = Add<TowerPlaceUI>("TowerPlace", ui);
		mgr._TowerUpgradeScr = Add<TowerUpgradeUI>("TowerUpgrade", ui);
		mgr._GameFailScr = Add<GameFailUI>("GameFail", ui);
		mgr._GameClearScr = Add<GameClearUI>("GameClear", ui);
		mgr._ActiveSkillScr = Add<ActiveSkillUI>("ActiveSkill", ui);
		// in the order of GamePlayUIManager's _i…Scr constants, which are the screens' ids
		mgr.screens = new Screen2D[] { mgr._GamePlayScr, mgr._PauseScr, mgr._SkillScr, mgr._TowerPlaceScr, mgr._TowerUpgradeScr,
			mgr._GameFailScr, mgr._GameClearScr, mgr._ActiveSkillScr };
		mgr.LinkScreens();
		mgr._default = gamePlay;
		// The clear screen's rank marks, labelled so that the one shown reads in the host.
		GameClearUI clear = (GameClearUI)mgr._GameClearScr;
		clear._staSRank = Label("_staSRank", clear.transform, "Rank S").gameObject.AddComponent<Element2D>();
		clear._staARank = Label("_staARank", clear.transform, "Rank A").gameObject.AddComponent<Element2D>();
		clear._staBRank = Label("_staBRank", clear.transform, "Rank B").gameObject.AddComponent<Element2D>();
		clear._staCRank = Label("_staCRank", clear.transform, "Rank C").gameObject.AddComponent<Element2D>();
		clear._staDRank = Label("_staDRank", clear.transform, "Rank D").gameObject.AddComponent<Element2D>();
		// The race change's texts lie on its button, which hides them with it when a tower has no race change.
		TowerUpgradeUI upgrade = (TowerUpgradeUI)mgr._TowerUpgradeScr;
		upgrade._btnRaceChange = Add<Button2D>("_btnRaceChange", upgrade.transform);
		Transform race = upgrade._btnRaceChange.transform;
		upgrade._txtRaceChangeName = Add<TextMesh>("_txtRaceChangeName", race);
		upgrade._txtRaceChangeTowerLevel = Add<TextMesh>("_txtRaceChangeTowerLevel", race);
		upgrade._txtRaceChangeAttack = Add<TextMesh>("_txtRaceChangeAttack", race);
		upgrade._txtRaceChangeSpeed = Add<TextMesh>("_txtRaceChangeSpeed", race);
		upgrade._txtRaceChangeMp = Add<TextMesh>("_txtRaceChangeMp", race);
		upgrade._txtRaceChangeRequireKill = Add<TextMesh>("_txtRaceChangeRequireKill", race);
		mgr._YesNoPopupScr = Add<YesNoPopup>("YesNoMsg", ui);
		// The popup's message templates (TextGame's _txtDummy1/2) lie off screen, outside the popup.
		mgr._YesNoPopupScr._txtDummy1 = Add<TextMesh>("_txtDummy1", ui);
		mgr._YesNoPopupScr._txtDummy2 = Add<TextMesh>("_txtDummy2", ui);
		mgr._YesNoPopupScr._txtDummy1.renderer.enabled = mgr._YesNoPopupScr._txtDummy2.renderer.enabled = false;
		mgr._MonsterInfoScr = Add<MonsterInfoUI>("MonsterInfo", ui);
		mgr._MonsterInfoScr._Trans = mgr._MonsterInfoScr.transform;
		mgr._ScenarioUI = Add<ScenarioUI>("ScenarioUI", ui);
		mgr._2DCam = cam2D;
		foreach (string name in new[] { "txtTimer", "txtWaveBoss", "txtWaveImmune", "txtWaveSpeed" })
			Add<TextMesh>(name, gamePlay.transform);
		EngineHost.FillEmptyReferences(mgr.gameObject);

		TextGame texts = new TextGame();
		texts.Load();
		AddTexts(texts.GetSize(), texts.GetTargetObject);
	}

	// What the 3D view shows, a line each: the hero, each tower, each monster on the road, and the camera.
	public static string GamePlayView()
	{
		GameManager gm = GameManager.s_Inst;
		if (gm == null || gm._MonsterMgr == null) return "";
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("hero: at " + Ground(gm._PlayerScript.transform.position));
		foreach (TowerAI t in gm._TowerMgr._mapPlacedTower.Values)
			sb.AppendLine("tower: " + t._Base._Stat._NameByLanguage + " at " + Ground(t._Trans.position));
		foreach (MonsterAI m in gm._MonsterMgr._Monsters.Values)
			if (m._eState != eMonsterState.Deaded)
				sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "monster: {0} HP {1:0}/{2:0} at {3}", m._Name, m._CurHP, m._MaxHP, Ground(m._Trans.position)));
		sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "camera: angle {0:0}, distance {1:0.0}",
			gm._CameraScript.transform.eulerAngles.x, gm._CameraScript._CurrZoomDist));
		return sb.ToString();
	}

	// A point on the ground as X, Z.
	static string Ground(Vector3 p) { return string.Format(CultureInfo.InvariantCulture, "{0:0.0}, {1:0.0}", p.x, p.z); }

	// The hero: a CharacterController, its animation clips and the child that a touch picks.
	static Player BuildPlayer()
	{
		Player player = Add<Player>("Player", null);
		player.transform.position = new Vector3(-3, 0, 0);		// beside the maps' road
		Animation ani = player.gameObject.AddComponent<Animation>();
		foreach (string clip in s_PlayerClips) ani.AddClip(new AnimationClip { name = clip }, clip);
		Add<SphereCollider>("PickingCollider", player.transform);
		return player;
	}
}
