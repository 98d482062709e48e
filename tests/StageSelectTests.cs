// The stage select, reached from the main menu's Play, through StageSelecUIManager and its screens as the host's
// Scene_StageSelect joins them. These tests end where Scene_GamePlay loads.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Opens stage select from prepared saves, presses its buttons, and checks the pages, the stage
/// detail panel, the scene changes, and what is written to the save and saved-game files. Open
/// waits out the launch delay, so the first page is in place before a test starts. A saved game
/// that names a stage comes before the stage pages through the continue page. Starting a different
/// stage over it needs a Yes, which deletes the saved game.
/// </summary>
public class StageSelectTests : GameTest
{
	public const string SavedGame = "1|1|2|3|15|2|4|0|1|5.5|2|1.25|300.5|1|0|2|10|30|12|0|0|";   // Hard, stage 1-2, no towers or monsters

	static StageSelecUIManager Mgr { get { return StageSelecUIManager.s_Inst; } }
	static StageDetailUI Detail { get { return Mgr._StageDetailUI; } }
	static string SysMsg { get { return Detail._txtSysMsg.text; } }

	static void Open(Action<GameSaveLoad> setUp)
	{
		PlayFromMenu(setUp);
		Run("wait 3");
	}

	static void Clear(GameSaveLoad save, eDIFFICULTY diff, int stage, eRANK rank)
	{
		// Every clear is recorded for episode 1 with a 60 s time, so only the difficulty, stage
		// and rank change between calls.
		save.UpdateStageClearData(diff, 1, stage, (int)rank, 60f);
	}

	/// <summary>
	/// Rank marks sit as the anchor's first child. An anchor with no child gives "", so several
	/// empty anchors can be checked together by joining their names.
	/// </summary>
	static string Mark(Transform anchor) { return anchor.childCount == 0 ? "" : anchor.GetChild(0).name; }

	[Fact]
	public void ThePageOfTheNextStageOpensWithRanksAndTheStagesNotReachedLocked()
	{
		Open(save => { Clear(save, eDIFFICULTY.Normal, 1, eRANK.A); Clear(save, eDIFFICULTY.Hard, 1, eRANK.C); Clear(save, eDIFFICULTY.Normal, 3, eRANK.B); });
		StageUI first = Mgr._StageUI[0], next = Mgr._StageUI[1];
		// With stage 1-3 cleared, the page that opens is the one holding the next stage, 2-1.
		Assert.Equal(ScreenState.Open, next.state);
		Assert.False(first.IsOpen);
		// All of episode 1 and stage 2-1 can be pressed; 2-2 is locked.
		Assert.Equal(new[] { true, true, true, true, false },
			new[] { first._btnStage1.isEnabled, first._btnStage2.isEnabled, first._btnStage3.isEnabled, next._btnStage1.isEnabled, next._btnStage2.isEnabled });
		Assert.StartsWith("Sta_ARank", Mark(first._Normal1));
		Assert.StartsWith("Sta_CRank", Mark(first._Hard1));
		Assert.Equal("", Mark(first._Hell1) + Mark(first._Normal2));
	}

	[Fact]
	public void TheLaunchWaitsItsDelay()
	{
		PlayFromMenu(null);
		// After 1 s the scene has changed but the first page is not open yet; it is open by 3 s.
		Run("wait 1");
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
		Assert.False(Mgr._StageUI[0].IsOpen);
		Run("wait 2");
		Assert.True(Mgr._StageUI[0].IsOpen);
	}

	[Fact]
	public void ANewEpisodeStartsANewPage()
	{
		// StageList holds three stages of episode 1 and two of episode 2: no episode reaches a ninth stage.
		Open(null);
		// One page per episode, with episode 1's three stages and episode 2's two.
		Assert.Equal(new[] { 1, 2 }, Mgr._StageUI.ConvertAll(p => p._Episode).ToArray());
		Assert.Equal(new[] { 3, 2 }, Mgr._StageUI.ConvertAll(p => p._StageSetCount).ToArray());
		Assert.Equal("2-1", Mgr._StageUI[1]._txtStage1.text);
	}

	[Fact]
	public void NextAndPreviousTurnThePages()
	{
		Open(null);
		Run("press _btnNext");
		Run("wait 0.5");
		Assert.Equal(new[] { ScreenState.Closed, ScreenState.Open }, Mgr._StageUI.ConvertAll(p => p.state).ToArray());
		Run("press _btnPrev");
		Run("wait 0.5");
		// Turning back leaves the pages Expanded and Collapsed, not the Open and Closed of a
		// forward turn.
		Assert.Equal(new[] { ScreenState.Expanded, ScreenState.Collapsed }, Mgr._StageUI.ConvertAll(p => p.state).ToArray());
	}

	[Fact]
	public void ChoosingAStageShowsItsRanksClearTimesAndLevelsPerDifficulty()
	{
		Open(save => { save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.B, 75.5f); save.UpdateStageClearData(eDIFFICULTY.Hard, 1, 1, (int)eRANK.C, 130.25f); });
		Run("press Butt_Stage_1");
		Assert.True(Mgr._IsStageDetail);
		// 75.5 s reads as 1:15:50, that is 1 minute, 15 seconds and 50 hundredths; likewise 130.25
		// s reads as 2:10:25.
		Assert.Equal(new[] { "1 - 1", "1~2", "1:15:50" }, new[] { Detail._txtStage.text, Detail._txtRemindLv.text, Detail._txtClearTime.text });
		Assert.True(Detail._RankB.renderer.enabled && Detail._staNormal.Visible);
		Run("press _btnNextDifficulty");
		Assert.Equal(new[] { "3~4", "2:10:25" }, new[] { Detail._txtRemindLv.text, Detail._txtClearTime.text });
		Assert.True(Detail._RankC.renderer.enabled && Detail._staHard.Visible);
		Assert.False(Detail._RankB.renderer.enabled || Detail._staNormal.Visible);
	}

	[Fact]
	public void WithoutTheRequiredRankHardAndHellCannotStartAndTheHelpShows()
	{
		// Rank D on Normal is below the rank C that Hard asks for.
		Open(save => Clear(save, eDIFFICULTY.Normal, 1, eRANK.D));
		Run("press Butt_Stage_1");
		Run("press _btnNextDifficulty");
		Assert.False(Detail._btnStart.isEnabled);
		Assert.Equal(Detail._HellHelpMsg, SysMsg);
		Assert.StartsWith("Clear Normal with rank C", SysMsg);
		Run("press _btnNextDifficulty");
		// On Hell, Start stays refused.
		Assert.Contains("cannot be pressed", Run("press _btnStart"));
		Run("press _btnPrevDifficulty");
		Run("press _btnPrevDifficulty");
		// Back on Normal, which has no rank requirement, Start is enabled and the message is
		// cleared.
		Assert.True(Detail._btnStart.isEnabled);
		Assert.Equal("", SysMsg);
	}

	[Fact]
	public void TheRequiredRankOpensHardAndHell()
	{
		// Rank C on Normal opens Hard, and rank B on Hard opens Hell.
		Open(save => { Clear(save, eDIFFICULTY.Normal, 1, eRANK.C); Clear(save, eDIFFICULTY.Hard, 1, eRANK.B); });
		Run("press Butt_Stage_1");
		Run("press _btnNextDifficulty");
		Assert.True(Detail._btnStart.isEnabled);
		Run("press _btnNextDifficulty");
		Assert.True(Detail._btnStart.isEnabled);
		Assert.Equal("", SysMsg);
	}

	[Fact]
	public void AStageWithoutARequirementOpensHardUncleared()
	{
		Open(null);
		Mgr._ResourceMgr._XMLStageList.Get(1).cHardReqRank = "0";   // stage 1-1 as a row with HardReqRank="0" reads
		Run("press Butt_Stage_1");
		Run("press _btnNextDifficulty");
		Assert.True(Detail._btnStart.isEnabled);
	}

	[Fact]
	public void StartSavesTheChoiceAndLoadsTheGameAfterTheCountdown()
	{
		Open(save => Clear(save, eDIFFICULTY.Normal, 1, eRANK.A));
		Run("press Butt_Stage_1");
		Run("press _btnNextDifficulty");
		Run("press _btnStart");
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		// The choice is written as soon as Start is pressed, before the scene loads.
		Assert.Equal(new[] { 1, 1, (int)eDIFFICULTY.Hard }, new[] { saved._LastSelectedEpisode, saved._LastSelectedStage, saved._SelectedDifficulty });
		Run("wait 2.5");
		// Still on stage select at 2.5 s, in the game by 3.5 s: the countdown ends between the
		// two.
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
		Run("wait 1");
		Assert.Equal("Scene_GamePlay", EngineHost.CurrentScene);
	}

	[Fact]
	public void CancelClosesTheDetailAndAnotherStageCanBeChosen()
	{
		Open(null);
		Run("press Butt_Stage_1");
		Run("press _btnCancel");
		Run("wait 1");
		Assert.False(Mgr._IsStageDetail);
		// Cancel hides the Start button as well as closing the detail panel.
		Assert.False(Detail._btnStart.renderer.enabled);
		Run("press Butt_Stage_1");
		Assert.True(Mgr._IsStageDetail);
	}

	[Fact]
	public void BackGoesToTheTitleAndDropsTheSavedGameObject()
	{
		WriteSavedGame(SavedGame);
		Open(null);
		Run("press _btnBack");
		Assert.Equal("Scene_Main", EngineHost.CurrentScene);
		// Leaving for the title destroys the continue object but leaves the saved-game file
		// untouched.
		Assert.Null(GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME));
		Assert.Equal(SavedGame, SavedGameOnDisk());
	}

	[Fact]
	public void TheTutorialLoadsEpisodeZeroStageZero()
	{
		Open(save => save.UpdateSelectStageData(1, 2, eDIFFICULTY.Hell));
		Run("press _btnTutorial");
		Assert.True(OnScreen("_staLoadTimer: Loading"));
		Run("wait 3.5");
		Assert.Equal("Scene_GamePlay", EngineHost.CurrentScene);
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		// The tutorial overwrites the earlier choice of stage 1-2 on Hell with episode 0, stage 0
		// on Normal.
		Assert.Equal(new[] { 0, 0, (int)eDIFFICULTY.Normal }, new[] { saved._LastSelectedEpisode, saved._LastSelectedStage, saved._SelectedDifficulty });
	}

	[Fact]
	public void ASavedGameOpensTheContinuePageAndYesLoadsItsStage()
	{
		WriteSavedGame(SavedGame);
		Open(null);
		Assert.Equal(ScreenState.Open, Mgr._Continue.state);
		// With a saved game, the continue page opens in place of the first stage page.
		Assert.False(Mgr._StageUI[0].IsOpen);
		Assert.Equal("A saved game exists.", SysMsg);
		Run("press _btnContinue");
		Assert.True(Mgr._YesNoPopupUI._IsPopupShow);
		Assert.Equal("Continue the saved game?", SysMsg);
		Run("press _btnYES");
		// Yes empties the saved-game file before the scene loads, so the same game cannot be
		// continued twice.
		Assert.Equal("", SavedGameOnDisk());
		Run("wait 3.5");
		Assert.Equal("Scene_GamePlay", EngineHost.CurrentScene);
		MonsterManager restored = GameManager.s_Inst._MonsterMgr;
		// The game manager reads episode 1, stage 2, wave 3 and gate 15 from the saved game.
		Assert.Equal(new[] { 1, 2, 3, 15 }, new[] { restored._CurrEpisode, restored._CurrStageNum, restored._CurrentWave, restored._CurrDefenceHP });
		Assert.Null(GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME));
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		// The stage and difficulty of the continued game are written as the last choice.
		Assert.Equal(new[] { 1, 2, (int)eDIFFICULTY.Hard }, new[] { saved._LastSelectedEpisode, saved._LastSelectedStage, saved._SelectedDifficulty });
	}

	[Fact]
	public void StartingAnotherStageAsksAndYesDeletesTheSavedGame()
	{
		WriteSavedGame(SavedGame);
		Open(null);
		// Butt_Stage_1 on the second page is stage 2-1, not the saved game's stage.
		Run("press _btnNext");
		Run("press Butt_Stage_1");
		Run("press _btnStart");
		Assert.Equal("Starting this stage deletes the saved game. Start anyway?", SysMsg);
		Run("press _btnNO");
		Assert.Equal(SavedGame, SavedGameOnDisk());
		// Waits one second for the refused popup to close before Start is pressed again.
		Run("wait 1");
		Run("press _btnStart");
		Run("press _btnYES");
		Assert.Equal("", SavedGameOnDisk());
		Assert.Null(GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME));
		Assert.Equal(1, SavedOnDisk()._LastSelectedStage);
	}

	[Fact]
	public void ASavedGameWithoutAStageIsPassedBy()
	{
		WriteSavedGame("0|0|0|1|20|0|0|0|0|5|1|0|10|0|0|0|0|10|0|0|0|");
		// This saved game is passed by: there is no continue page, and Start asks nothing.
		Open(null);
		Assert.Null(Mgr._Continue);
		Assert.True(Mgr._StageUI[0].IsOpen);
		Run("press Butt_Stage_1");
		Run("press _btnStart");
		Assert.False(Mgr._YesNoPopupUI._IsPopupShow);
		Assert.Equal(1, SavedOnDisk()._LastSelectedStage);
	}

	[Fact]
	public void TheBackKeyAsksAndYesQuits()
	{
		Open(null);
		// The back key draws a quit box through the GUI; Yes in it asks the host to quit.
		Run("back");
		Assert.Contains("[box] " + AppQuit.s_QUIT_MSG, EngineHost.GUIDrawn);
		Run("click Yes");
		Assert.True(EngineHost.QuitRequested);
	}
}
