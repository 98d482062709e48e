// The scenario commands as GameManager joins ScenarioManager and ScenarioParser: the tutorial (XML/ScenarioTutorial) from
// the first Play, and stage 1-2's events (XML/Scenario1_2) from stage select. The tutorial's stage map is stage 1-1's:
// one road from (-10, 3) over (0, 3) and (0, -3) to the gate at (6, -3); the player stands at (-3, 0).
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through text commands (press, tap, ground, wait) and checks the scenario
/// manager, the talk box and the player after each step. The helpers replay fixed stretches of the
/// tutorial or stage 1-2, so a test can start at a later command. Play samples the talk box every
/// quarter second and keeps each new line, so a test can compare the whole conversation in order.
/// The steps only work in sequence: while event mode is on, a checker has to be met before the
/// scenario reaches its next command, and player input is held back until then.
/// </summary>
public class ScenarioTests : GameTest
{
	static ScenarioManager Scn { get { return Gm._ScenarioMgr; } }
	static ScenarioUI Talk { get { return GamePlayUIManager.s_Inst._ScenarioUI; } }

	// The first Play on a fresh save, the greeting touched: the tutorial asks for the Electric tower icon.
	static void TutorialToTheTowerLesson()
	{
		Commands.Start();
		Run("press _btnPlay");
		// Six seconds is long enough for the greeting to appear after Play.
		Run("wait 6");
		Run("tap 640 360");
		// In the first test, the tower line shows after 1.5 + 1.7 + 2.8 = 6 seconds of waiting
		// after the tap, which is where this wait comes from.
		Run("wait 6");
	}

	// ...and the tower placed where it asks: the first wave's first monster is to be picked.
	static void TutorialToTheMonsterPick()
	{
		TutorialToTheTowerLesson();
		Run("press _tglElecIcon");
		Run("wait 1");
		// (-5, 1) is the spot the tower checker accepts; ATowerCheckerWaits... shows (-3, 5) being
		// refused.
		Run("ground -5 1");
		Run("wait 5");
	}

	// A level 2 save, 30 exp short of level 3, with the tutorial and stage 1-1 done, then stage 1-2 started from stage select.
	static void StartStageOneTwo()
	{
		StartStage(save =>
		{
			save.UpdateLevel(2, 30, 1);
			// With stage 1-1 cleared on Normal, Butt_Stage_2 can be pressed on the first page.
			save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.A, 60f);
		}, "Butt_Stage_2");
	}

	// The save that setUp makes, then stage select's Tutorial: the greeting is on.
	static void ReplayTutorial(Action<GameSaveLoad> setUp)
	{
		PlayFromMenu(setUp);
		// Three seconds covers stage select's launch delay; TheLaunchWaitsItsDelay finds the page
		// still closed after 1 second.
		Run("wait 3");
		Run("press _btnTutorial");
		// Eight seconds covers the loading countdown and the start of the scene, up to the
		// greeting.
		Run("wait 8");
	}

	// Lets time pass in steps, noting each new line that the shown talk gets.
	static void Play(float seconds, List<string> talk)
	{
		// Each step is 0.25 s, which is exact in binary, so t does not drift. A duration that is
		// not a multiple rounds up: 1.1 runs five steps, which is 1.25 s.
		for (float t = 0; t < seconds; t += 0.25f)
		{
			Run("wait 0.25");
			string line = Talk._txtLine1.text;
			// A line is added only when it is shown, not empty, and different from the last one
			// kept. A line held across many samples is therefore kept once, but it is kept again
			// if it comes back after a different line. A line shown and replaced within one step
			// is missed.
			if (line != "" && Talk._txtLine1.renderer.enabled && (talk.Count == 0 || talk[talk.Count - 1] != line)) talk.Add(line);
		}
	}

	[Fact]
	public void TheFirstPlayRunsTheTutorialItsCheckersWaitForThePlayerItsActsTalkAndShowAndThenItEnds()
	{
		Commands.Start();
		Run("press _btnPlay");
		Run("wait 6");
		Assert.True(Scn._IsTutorial && Scn._IsEventMode);
		Assert.True(OnScreen("_txtName: Anghee") && OnScreen("_txtLine1: Welcome, commander! I am Anghee.") && OnScreen("Face0: Anghee (smiling)"));
		Assert.False(OnScreen("Face1"));
		// While the greeting is up, time stands still, input is locked and the play screen is
		// closed.
		Assert.Equal(new object[] { 0f, false, false }, new object[] { Time.timeScale, QuadUI.Interactive, GamePlayUIManager.s_Inst._GamePlayScr.IsOpen });
		Assert.Contains("cannot be pressed", Run("press _btnPause"));
		Run("tap 640 360");
		Run("wait 1.5");
		Transform slime = GameObject.Find("TutSlime").transform;
		// The slime has come in from the road's start at x = -10 and is still short of x = -1.
		Assert.InRange(slime.position.x, -9f, -1f);
		Assert.Equal("Move", slime.animation.playingClip);
		Assert.True(OnScreen("Face1: Anghee (cheering)") && !OnScreen("Face0"));
		Run("wait 1.7");
		// Rounding forward.x to -1 shows the dying slime faces back along -x.
		Assert.Equal(new object[] { "Dead", -1f }, new object[] { slime.animation.playingClip, Mathf.Round(slime.forward.x) });
		// An iTween component on the camera means the camera shake is running.
		Assert.NotNull(Camera.main.GetComponent<iTween>());
		Assert.NotNull(GameObject.Find("LVUP_FX(Clone)"));
		Run("wait 2.8");
		// The comparison uses Unity's overloaded ==, which treats a destroyed object as null.
		Assert.True(slime == null);
		// Once the acts finish, the zoom settles at 12 and time runs at normal speed again.
		Assert.Equal(new object[] { 12f, 1f }, new object[] { Gm._CameraScript._CurrZoomDist, Time.timeScale });
		Assert.True(OnScreen("_txtLine2: Press the Electric tower icon.") && OnScreen("Arrow: (press here)"));

		Run("press _tglElecIcon");
		Run("wait 1");
		Run("ground -5 1");
		Run("wait 5");
		Assert.Single(Gm._TowerMgr._mapPlacedTower);
		Assert.True(OnScreen("_txtLine1: A monster! Tap it to make it the target."));
		Assert.NotNull(GameObject.Find("Mark0"));
		// (-10, 3) is the road's start, where Mark0 points at the first monster.
		Run("ground -10 3");
		Assert.Same(Mobs._Monsters[0], Mobs._AppointTarget);
		Run("wait 4");
		Run("tap 640 360");
		Run("press _btnSkip");
		// Skip calls the wave early; 15 seconds gives enough kills to reach level 2.
		Run("wait 15");
		Assert.Equal(2, Stat._PlayerLevel);
		Assert.True(OnScreen("_txtLine1: Level up! You have a skill point."));
		Run("press _btnSkillOpen");
		Run("wait 1");
		Run("press _btnMeteor");
		Run("wait 1");
		Run("press _btnUpgrade");
		Run("wait 2");
		// The scenario fills the skill gauge to its maximum and closes the skill menu after the
		// upgrade.
		Assert.Equal(new object[] { 1, 1f, Stat._CurrMaxSG }, new object[] { Stat._MeteorLv, Time.timeScale, Stat._CurrSG });
		Assert.False(GamePlayUIManager.s_Inst._SkillScr.IsOpen);
		Run("press _btnMeteor");
		Run("wait 1");
		Run("ground 0 3");
		Run("wait 1");
		// Casting Meteor takes 300 from the gauge, the same cost seen as 600 to 300 in the skill
		// tests.
		Assert.Equal(new[] { Stat._CurrMaxSG - 300, Stat._MaxMp }, new[] { Stat._CurrSG, Stat._CurrMp });
		Assert.True(OnScreen("_txtLine1: Your MP is full too. Defend the gate!"));
		Run("tap 640 360");
		Run("wait 1");
		Assert.False(Scn._IsEventMode);
		Assert.Empty(Scn._StartCheckerList);
		// Once the scenario has ended, its checkers are cleared and nothing of the talk box
		// remains on screen.
		Assert.False(OnScreen("_txtLine1") || OnScreen("Anghee"));
		Run("ground -6 -2");			// the player's own again
		// ePlayerState.Moveing is the enum's own spelling.
		Assert.Equal(ePlayerState.Moveing, Stat._eState);
	}

	[Fact]
	public void TheTutorialsCameraShakeLastsItsHalfSecondWhereTheLocaleWritesADecimalComma()
	{
		InCulture("es-ES", () =>
		{
			Commands.Start();
			Run("press _btnPlay");
			Run("wait 6");
			Vector3 still = Camera.main.transform.localPosition;
			Run("tap 640 360");
			// Polls for up to 50 × 0.1 = 5 s until the shake starts; in the first test it is under
			// way 3.2 s after the tap.
			for (int i = 0; i < 50 && Camera.main.GetComponent<iTween>() == null; i++) Run("wait 0.1");
			Assert.NotNull(Camera.main.GetComponent<iTween>());
			// 0.6 s is more than the half-second shake. If the duration were read wrongly under
			// the comma culture, the camera would still be off its resting place here.
			Run("wait 0.6");
			Assert.Equal(still, Camera.main.transform.localPosition);
		});
	}

	[Fact]
	public void TheTutorialReplayedFromStageSelectStartsFreshAndLeavesTheSaveAndTheSavedGameAsTheyWere()
	{
		WriteSavedGame(StageSelectTests.SavedGame);
		ReplayTutorial(save => { save.UpdateLevel(5, 0, 3); save.UpdateSkillData(0, 0, 0, 0, 2, 0, 0); });
		// The tutorial ignores the save and starts at level 1, with Meteor 0, no wave and the gate
		// at 20.
		Assert.Equal(new[] { 1, 0, 0, 20 }, new[] { Stat._PlayerLevel, Stat._MeteorLv, Mobs._CurrentWave, Mobs._CurrDefenceHP });
		Assert.True(OnScreen("_txtLine1: Welcome, commander! I am Anghee."));
		Run("tap 640 360");
		Run("wait 8");
		Run("press _tglElecIcon");
		Run("wait 1");
		Run("ground -5 1");
		Run("wait 5");
		Run("ground -10 3");
		Run("wait 4");
		Run("tap 640 360");
		Run("press _btnSkip");
		Run("wait 15");
		Assert.True(OnScreen("_txtLine1: Level up! You have a skill point."));
		Run("press _btnSkillOpen");
		Run("wait 1");
		Run("press _btnMeteor");
		Run("press _btnUpgrade");
		Assert.Equal(new[] { 2, 1, 0 }, new[] { Stat._PlayerLevel, Stat._MeteorLv, Stat._CurrSp });
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		// The level and skill gained in the tutorial are not written to disk; the saved values
		// stay at level 5, 3 SP and Meteor 2.
		Assert.Equal(new[] { 5, 3, 2 }, new[] { saved._Level, saved._CurSp, saved._SkillMeteor });
		Assert.Equal(StageSelectTests.SavedGame, SavedGameOnDisk());
	}

	[Fact]
	public void ATutorialReplayedAtTheLevelItsLevelUpEventWaitsForOpensOnTheGreeting()
	{
		ReplayTutorial(save => save.UpdateLevel(2, 0, 1));
		Assert.Equal(1, Stat._PlayerLevel);
		Assert.True(OnScreen("_txtLine1: Welcome, commander! I am Anghee."));
		// The tutorial resets the player to level 1, so the checker for the level-up event stays
		// waiting in the start list.
		Assert.Contains(Scn._StartCheckerList, c => c._RTTI == eCOMMAND_TYPE.OnLevelupEvent);
	}

	[Fact]
	public void AStagesEventsPlayWhenTheirCheckersAreMetAndHoldThePlayerBackMeanwhile()
	{
		StartStageOneTwo();
		List<string> talk = new List<string>();
		Play(1.5f, talk);
		Assert.True(Scn._IsEventMode);
		// During event mode, a ground tap does not move the player, who stays Idle.
		Run("ground -3 4");
		Assert.Equal(ePlayerState.Idle, Stat._eState);
		Play(2, talk);
		Run("press _tglElecIcon");
		Run("ground -5 1");
		Run("wait 3");
		Run("press _btnSkip");
		Play(5, talk);
		Run("press _btnSkip");
		Play(12, talk);
		Assert.Equal(3, Stat._PlayerLevel);
		// Selects the tower at (-5, 1) so that Sell applies to it.
		Run("ground -5 1");
		Run("wait 0.5");
		Run("press _btnSell");
		Play(2, talk);
		Run("press _btn4X");
		// With the game at 4x, each Skip calls one of the remaining three waves early.
		for (int wave = 0; wave < 3; wave++)
		{
			Run("press _btnSkip");
			Play(1, talk);
		}
		Play(10, talk);
		Assert.True(GamePlayUIManager.s_Inst._GameClearScr.IsOpen);
		Assert.Equal(new[] { "Goblins ahead! Build towers before they come.", "The first wave is here.", "The next wave comes soon.",
			"You have the MP for another tower.", "Level up! Spend your SP in the skill menu.", "Your MP is full. Build or upgrade a tower.",
			"Stage clear! The gate held." }, talk);
	}

	[Fact]
	public void ATowerCheckerWaitsTakingBackAWrongTowerAndItsMPUntilTheAskedOneStands()
	{
		TutorialToTheTowerLesson();
		Run("press _tglElecIcon");
		Run("wait 1");
		// The index of the command that asks for the tower; it has to stay put until the right
		// tower stands.
		int asking = Scn._CurIdx;
		Run("ground -3 5");
		Run("wait 4");
		Assert.Empty(Gm._TowerMgr._mapPlacedTower);
		// The refused tower's MP comes back: 200, the same as before it was placed.
		Assert.Equal(new[] { asking, 200 }, new[] { Scn._CurIdx, Stat._CurrMp });
		Run("press _tglElecIcon");
		Run("ground -5 1");
		Run("wait 4");
		// The accepted tower keeps its cost: 200 - 150 = 50 MP for an Electric tower.
		Assert.Equal(150, Stat._CurrMp);
		Assert.True(Scn._CurIdx > asking);
	}

	[Fact]
	public void SleepToNextEventLetsTheGamePlayForItsTimeThenGoesOnAtTheNextCommand()
	{
		TutorialToTheMonsterPick();
		MonsterAI slime = Mobs._Monsters[0];
		Vector3 held = slime._Trans.position;
		Run("ground -10 3");
		Run("wait 0.2");
		int next = Scn._CurIdx;
		// The command just before the new index is the sleep, so the scenario is now in its pause.
		Assert.Equal(eCOMMAND_TYPE.SleepToNextEvent, Scn._CommandList[next - 1]._RTTI);
		Assert.False(Scn._IsEventMode);
		Run("wait 2.5");
		Assert.False(Scn._IsEventMode);
		// During the sleep the game runs: the held slime moves on.
		Assert.NotEqual(held, slime._Trans.position);
		Run("wait 0.5");
		// After 0.2 + 2.5 + 0.5 = 3.2 s the sleep is over and the next event has switched event
		// mode back on.
		Assert.True(Scn._IsEventMode);
		Assert.True(Scn._CurIdx > next);
		Assert.True(OnScreen("_txtLine1: Kills give EXP, MP and skill gauge."));
	}

	[Fact]
	public void TheStageClearEventWaitsForAClearAndNotAFail()
	{
		StartStageOneTwo();
		// With the gate at 1 HP, the first monster that gets through fails the stage.
		Mobs._CurrDefenceHP = 1;
		List<string> talk = new List<string>();
		Play(4, talk);
		Run("press _btnSkip");
		Play(22, talk);
		Assert.True(GamePlayUIManager.s_Inst._GameFailScr.IsOpen);
		Assert.DoesNotContain("Stage clear! The gate held.", talk);
		// The clear event's checker was never met, so it is still in the start list.
		Assert.Contains(Scn._StartCheckerList, c => c._RTTI == eCOMMAND_TYPE.StageClearEvent);
	}
}
