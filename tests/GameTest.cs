// Each test starts the game afresh, as the host does, with its own empty data folder.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataPath;

	protected GameTest()
	{
		DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataPath);
		// Each test gives the game its own fresh data folder through this variable, so saves never
		// carry over between tests.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
	}

	protected static string Run(string command) { return Commands.Run(command); }
	protected static bool OnScreen(string text) { return Commands.Show().Contains(text); }

	protected static GameManager Gm { get { return GameManager.s_Inst; } }
	protected static MonsterManager Mobs { get { return Gm._MonsterMgr; } }
	protected static cPlayerStat Stat { get { return Gm._PlayerScript._Stat; } }
	protected static GamePlayUIManager Ui { get { return GamePlayUIManager.s_Inst; } }

	// The save as a new start of the game loads it.
	protected static ResourceData LoadSave()
	{
		ResourceData res = new ResourceData();
		// A save that fails to load fails the test here, not later in a screen.
		Assert.True(res.InitializeForStageSelect());
		return res;
	}
	protected static SaveData_VER_1_1000.SaveDataEntity SavedOnDisk() { return LoadSave()._XMLSave._SaveData._Entity; }
	protected static SaveRankData_VER_1_1000.SaveRankDataEntity RanksOnDisk() { return LoadSave()._XMLSave._SaveRankData._Entity; }
	protected string SavedGameOnDisk() { return File.ReadAllText(Path.Combine(DataPath, "ContinueData")); }
	protected void WriteSavedGame(string data) { File.WriteAllText(Path.Combine(DataPath, "ContinueData"), data); }

	// A save with the tutorial done and what setUp adds, then the main menu's Play.
	protected static void PlayFromMenu(Action<GameSaveLoad> setUp)
	{
		ResourceData res = LoadSave();
		res._XMLSave.SetTutorialClear();
		if (setUp != null) setUp(res._XMLSave);
		// The player and game saves are both written before Start, so the game loads them as a
		// fresh launch would.
		res._XMLSave.SavePlayer(res._LastVersionStr);
		res._XMLSave.SaveGame(res._LastVersionStr);
		Commands.Start();
		Run("press _btnPlay");
	}

	// ...then the stage of that button started from stage select.
	protected static void StartStage(Action<GameSaveLoad> setUp, string stageButton = "Butt_Stage_1")
	{
		PlayFromMenu(setUp);
		// Three seconds let stage select come up, and 4 s after Start let the stage load.
		Run("wait 3");
		Run("press " + stageButton);
		Run("press _btnStart");
		Run("wait 4");
	}

	// Runs the steps as on a device whose locale is that culture.
	protected static void InCulture(string name, Action steps)
	{
		CultureInfo was = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo(name);
		try { steps(); }
		finally { CultureInfo.CurrentCulture = was; }
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(DataPath, true);
	}
}
