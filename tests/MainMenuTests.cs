// The main menu, through MainUIManager and MainUI as the host's Scene_Main joins them.
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Reads a TextMesh's text by object name; Shown reads its renderer's enabled flag.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static bool Shown(string name) { return GameObject.Find(name).GetComponent<Renderer>().enabled; }
	/// <summary>
	/// The save the menu itself holds, so changes made here are what its buttons later write or
	/// read.
	/// </summary>
	static GameSaveLoad Save { get { return MainUIManager.s_Inst._ResourceMgr._XMLSave; } }

	[Fact]
	public void TheMenuOpensInTheSavedLanguageAndMuteState()
	{
		// Korean and mute are saved before the start, so the menu has to read them on opening.
		ResourceData res = LoadSave();
		res._XMLSave.UpdateLanguageData(res, eLanguage.Korea);
		res._XMLSave.UpdateSoundData(true);
		res._XMLSave.SavePlayer(res._LastVersionStr);

		Commands.Start();
		Assert.Equal(ScreenState.Open, MainUIManager.s_Inst._MainUI.state);
		Assert.Equal("시작", Text("txtPlayLabel"));
		Assert.True(MainUIManager.s_Inst._MainUI._tglMute.val);
		Assert.True(SoundManager.s_Inst._IsMute);
	}

	[Fact]
	public void PlayGoesToTheTutorialTheFirstTimeAndToStageSelectAfter()
	{
		// With a fresh save, Play loads the play scene as the tutorial and saves the tutorial as
		// cleared with no stage chosen.
		Commands.Start();
		Run("press _btnPlay");
		Assert.Equal("Scene_GamePlay", EngineHost.CurrentScene);
		SaveData_VER_1_1000.SaveDataEntity e = SavedOnDisk();
		Assert.True(e._IsTutorialClear);
		Assert.Equal(new[] { 0, 0 }, new[] { e._LastSelectedEpisode, e._LastSelectedStage });

		// On the second start Play stays on the main scene for a moment, then loads stage select
		// within 0.5 s.
		Commands.Start();
		Run("press _btnPlay");
		Assert.Equal("Scene_Main", EngineHost.CurrentScene);
		Run("wait 0.5");
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
	}

	[Fact]
	public void ResetAsksAndYesMakesANewSave()
	{
		Commands.Start();
		// Level 8 is saved so the reset can be seen bringing it back to 1.
		Save.UpdateLevel(8, 5, 7);
		Save.SavePlayer(MainUIManager.s_Inst._ResourceMgr._LastVersionStr);

		Run("press _btnResetData");
		Assert.Contains("[box] All Save Data Will Lost Continue?", EngineHost.GUIDrawn);
		// While the confirmation box is drawn the quad UI takes no input; NO restores input and
		// keeps the save.
		Assert.False(QuadUI.Interactive);
		Run("click NO");
		Assert.True(QuadUI.Interactive);
		Assert.Equal(8, SavedOnDisk()._Level);

		Run("press _btnResetData");
		Run("click YES");
		Assert.Equal(1, SavedOnDisk()._Level);
		Assert.Empty(EngineHost.GUIDrawn);
	}

	[Fact]
	public void MuteIsSavedAndHoldsAfterARestart()
	{
		Commands.Start();
		Assert.Contains("now on", Run("press _tglMute"));
		Assert.True(SoundManager.s_Inst._IsMute);

		Commands.Start();
		Assert.True(MainUIManager.s_Inst._MainUI._tglMute.val);
		Assert.True(SoundManager.s_Inst._IsMute);
		Run("press _tglMute");
		Assert.False(SavedOnDisk()._IsMute);
	}

	[Fact]
	public void TheFirstLanguagePressOpensTheChoiceAndTheSecondSwitchesTheTexts()
	{
		Commands.Start();
		MainUI ui = MainUIManager.s_Inst._MainUI;
		Assert.Contains("cannot be pressed", Run("press _btnSpa"));		// off the screen until the choice opens
		Assert.False(OnScreen("_btnSpa") || OnScreen("_btnCha"));
		// Pressing the current language's button opens the choice and changes no text.
		Run("press _btnEng");
		Assert.True(ui._IsLanguageSelectMode);
		Assert.Equal("Play", Text("txtPlayLabel"));

		Run("press _btnSpa");
		Assert.False(ui._IsLanguageSelectMode);
		Assert.Equal("Jugar", Text("txtPlayLabel"));
		// The chosen button moves to the selected position, the old one is hidden, and the choice
		// is saved.
		Assert.Equal(MainUI.s_LANGUAGE_SELECTED_POS, ui._btnSpa.transform.localPosition);
		Assert.Equal(MainUI.s_LANGUAGE_HIDE_POS, ui._btnEng.transform.localPosition);
		Assert.Equal((int)eLanguage.Spain, SavedOnDisk()._Language);
	}

	[Fact]
	public void BackupWritesAndRestoreBringsItBack()
	{
		Commands.Start();
		// Restore with no backup yet shows the fail message.
		Run("press _btnRestore");
		Run("press _btnYES");
		Assert.True(Shown("_RestoreFailMsg"));
		Run("wait 1");

		Save.UpdateLevel(3, 0, 2);
		Save.SavePlayer(MainUIManager.s_Inst._ResourceMgr._LastVersionStr);
		// The backup taken at level 3 writes Backup.xml into the data folder.
		Run("press _btnBackup");
		Run("press _btnYES");
		Assert.True(Shown("_BackupMsg"));
		Assert.True(File.Exists(Path.Combine(DataPath, "Backup.xml")));

		// Level 6 is saved after the backup; restoring brings level 3 back on disk, and the
		// message hides within 6 s.
		Save.UpdateLevel(6, 0, 5);
		Save.SavePlayer(MainUIManager.s_Inst._ResourceMgr._LastVersionStr);
		Run("wait 1");
		Run("press _btnRestore");
		Run("press _btnYES");
		Assert.True(Shown("_RestoreMsg"));
		Assert.Equal(3, SavedOnDisk()._Level);
		Run("wait 6");
		Assert.False(Shown("_RestoreMsg"));
	}

	[Fact]
	public void NoInThePopupLeavesTheSaveAndClosesIt()
	{
		Commands.Start();
		YesNoPopup popup = MainUIManager.s_Inst._YesNoPopupScr;
		Run("press _btnBackup");
		Assert.True(popup._IsPopupShow);
		// The popup's message is taken from _txtDummy1's text.
		Assert.Equal(Text("_txtDummy1"), Text("_txtMsg"));
		Run("press _btnNO");
		Run("wait 1");
		Assert.False(popup._IsPopupShow);
		Assert.False(File.Exists(Path.Combine(DataPath, "Backup.xml")));
		// With the popup closed its YES button can't be pressed.
		Assert.Contains("cannot be pressed", Run("press _btnYES"));
	}

	[Fact]
	public void TheHomeLinkOpensTheStudiosPage()
	{
		Commands.Start();
		// The home link hands its page's address to the host.
		Run("press _btnHomeLink");
		Assert.Equal("http://www.facebook.com/examplestudio", EngineHost.LastURL);
	}

	[Fact]
	public void TheBackKeyAsksAndYesQuits()
	{
		Commands.Start();
		Run("back");
		// The back key draws a box with the quit message; No removes it without quitting, Yes
		// requests a quit.
		Assert.Contains("[box] " + AppQuit.s_QUIT_MSG, EngineHost.GUIDrawn);
		Run("click No");
		Assert.Empty(EngineHost.GUIDrawn);
		Assert.False(EngineHost.QuitRequested);
		Run("back");
		Run("click Yes");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void SetValOnAToggleDispatchesNothing()
	{
		Commands.Start();
		Toggle2D mute = MainUIManager.s_Inst._MainUI._tglMute;
		// SetVal changes only the toggle's value: mute stays off in the sound manager and on disk.
		mute.SetVal(true);
		Run("wait 0.1");
		Assert.False(SoundManager.s_Inst._IsMute);
		Assert.False(SavedOnDisk()._IsMute);
	}
}
