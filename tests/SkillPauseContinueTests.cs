// The player's growth, the skill menu, the active skills, the pause menu and the saved game of stage 1-1, through
// GameManager, Player, SkillUI, ActiveSkillUI, PauseUI and ContinueObject as the game joins them. The player stands at
// (-3, 0); the road runs from (-10, 3) over (0, 3) and (0, -3) to the gate at (6, -3).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts stage 1-1 from prepared saves, plays it with text commands, and checks the live player
/// stats, towers, monsters and screens against the save file read back from disk. Most tests follow
/// one chain of effects, such as kills to a level-up to the save, skill points to auras on towers
/// and monsters and back through a reset, or pause to backup to quit. GameState turns the running
/// game into one string in the invariant culture, so the game before Save and Quit and after
/// Continue can be compared as text. The skill menu and pause stop time, which the tests show by
/// Time.time not moving.
/// </summary>
public class SkillPauseContinueTests : GameTest
{
	/// <summary>
	/// Cast to the concrete screen so its skill buttons can be read.
	/// </summary>
	static ActiveSkillUI Active { get { return (ActiveSkillUI)Ui._ActiveSkillScr; } }

	static TowerAI PlaceElec()
	{
		Run("press _tglElecIcon");
		Run("ground -5 1");
		// Three seconds gives the tower time to finish appearing before it is read from the map.
		Run("wait 3");
		// Returns the first placed tower, or null if the tap placed none. With a single tower, the
		// dictionary's order does not matter.
		foreach (TowerAI t in Gm._TowerMgr._mapPlacedTower.Values) return t;
		return null;
	}

	static void Upgrade(string skill)
	{
		// The skill has to be selected before Upgrade, which applies to the current selection.
		Run("press " + skill);
		Run("press _btnUpgrade");
	}


	[Fact]
	public void KillsRaiseTheLevelByThePlayerTableWithASkillPointAndItIsSaved()
	{
		StartStage(save => save.UpdateLevel(1, 25, 0));
		PlaceElec();
		Run("press _btnSkip");
		// 25 + 2 × 10 = 45 exp. Level 2 takes 30 of that, which leaves the 15 checked next, and
		// level 3 needs 60.
		Run("wait 9");		// two slimes killed: 10 exp each, 30 to level 2
		Assert.Equal(new[] { 2, 15, 60, 1, 230 }, new[] { Stat._PlayerLevel, Stat._CurrExp, Stat._NextLevelExp, Stat._CurrSp, Stat._MaxMp });
		Assert.True(OnScreen("_txtLv: Lv : 2") && OnScreen("_txtSp: SP : 1"));
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		Assert.Equal(new[] { 2, 5, 1 }, new[] { saved._Level, saved._CurExp, saved._CurSp });
	}

	[Fact]
	public void TheSkillMenuStopsTimeAndItsPointsBuyAurasThatReachTowersAndMonstersUntilAResetGivesThemBack()
	{
		// Level 6 with 5 SP: just enough for the five single upgrades below.
		StartStage(save => save.UpdateLevel(6, 0, 5));
		TowerAI elec = PlaceElec();
		Run("press _btnSkillOpen");
		Run("wait 1");
		float now = Time.time;
		Assert.Equal(0f, Time.timeScale);
		Upgrade("_btnInsite");
		Assert.True(OnScreen("_txtName: Insight") && OnScreen("_txtDesc1: Aura range : 4") && OnScreen("_txtNextDesc1: Aura range : 5"));
		Upgrade("_btnMight");
		Upgrade("_btnHaste");
		Upgrade("_btnHolyFreeze");
		Upgrade("_btnMeteor");
		Assert.True(OnScreen("_txtSp: 0") && OnScreen("_txtMightLv: 1") && OnScreen("_txtMeteorLv: 1") && OnScreen("_txtNextDesc1: Attack : 150"));
		// Time.time has not moved because the menu set timeScale to 0.
		Assert.Equal(now, Time.time);
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, new[] { saved._SkillInsite, saved._SkillMight, saved._SkillHast, saved._SkillHolyFreeze, saved._SkillMeteor, saved._CurSp });

		Run("press _btnBack");
		Run("wait 1");
		Assert.True(Ui._GamePlayScr.IsOpen);
		Assert.Equal(1f, Time.timeScale);
		// InRange allows for float error in 10 × 1.1.
		Assert.InRange(elec._Base._Stat._CurElecAtk, 10.99f, 11.01f);		// Might 1: x 1.1
		Assert.InRange(elec._Base._Stat._CurFireRate, 0.89f, 0.91f);		// Haste 1: x 0.9
		Run("press _btnSkip");
		MonsterAI slime = Mobs._Monsters[0];
		slime._CurHP = 1000;		// the tower would kill it before it reaches the aura
		Run("wait 5.5");
		// The slime is on the road near the player at (-3, 0), inside the Holy Freeze aura.
		Assert.InRange(slime._Trans.position.x, -5f, -1f);
		Assert.Equal(10f, slime._HolyFreezeByPlayer);

		Run("press _btnSkillOpen");
		Run("wait 1");
		Run("press _btnResetSkill");
		Run("press _btnYES");
		Assert.True(OnScreen("_txtSp: 5") && OnScreen("_txtInsiteLv: 0") && OnScreen("_txtMeteorLv: 0"));
		// Unity's == reports the destroyed aura component as null.
		Assert.True(Gm._PlayerScript._AuraScript == null);
		saved = SavedOnDisk();
		Assert.Equal(new[] { 5, 0, 0, 0 }, new[] { saved._CurSp, saved._SkillInsite, saved._SkillHolyFreeze, saved._SkillMeteor });
	}

	[Fact]
	public void AWindTowerLeftOutsideTheHasteAuraChargesItsBulletsAtItsOwnRateAgain()
	{
		StartStage(save => save.UpdateSkillData(1, 0, 1, 0, 0, 0, 0));
		Run("press _tglWindIcon");
		// (-3, 5) is next to the player at (-3, 0), so the tower starts inside the Haste aura.
		Run("ground -3 5");
		Run("wait 3");		// the player stands by the tower, inside the aura
		TowerWind wind = null;
		foreach (TowerAI t in Gm._TowerMgr._mapPlacedTower.Values) wind = (TowerWind)t._Base;
		// 1.5 × 0.9 = 1.35 s; the range allows for float error.
		Assert.InRange(wind._Stat._CurChargeRate, 1.34f, 1.36f);		// Haste 1: 1.5 s x 0.9
		// Moves the player to (4, -6), far from the tower, so the aura no longer reaches it.
		Run("ground 4 -6");
		Run("wait 5");
		// Out of the aura, the rate goes back exactly to its own 1.5 s.
		Assert.Equal(1.5f, wind._Stat._CurChargeRate);
	}

	[Fact]
	public void MeteorAndIceStoneAimedAtTheGroundDamageAndFreezeTheMonstersThereForTheirGauge()
	{
		StartStage(save => save.UpdateSkillData(0, 0, 0, 0, 1, 1, 0));
		// 600 is enough for Meteor (300) and then Ice Stone.
		Stat._CurrSG = 600;
		Run("press _btnSkip");
		Run("wait 6");
		MonsterAI first = Mobs._Monsters[0], second = Mobs._Monsters[1];
		// With 1000 HP, both monsters survive the spells and the damage can be read.
		first._CurHP = second._CurHP = 1000;
		Run("press _btnMeteor");
		Assert.True(OnScreen("_txtSkillName: Meteor"));
		// (-2, 3) is on the road where the first two monsters are after six seconds.
		Run("ground -2 3");
		Run("wait 1");
		Assert.Equal(new[] { 900f, 900f }, new[] { first._CurHP, second._CurHP });		// 40 fire and 60 plain
		Assert.Equal(300, Stat._CurrSG);
		Assert.Equal(ePlayerState.Idle, Stat._eState);
		Assert.True(Active._btnMeteor.isEnabled);
		Run("press _btnIceStone");
		Run("ground -2 3");
		Run("wait 1.5");
		// Ice Stone does 60 to each, 900 - 60 = 840, and stops the first monster.
		Assert.Equal(new[] { 840f, 840f, 0f }, new[] { first._CurHP, second._CurHP, first._FreezeSpeed });
		// 300 - 50 = 250 is Ice Stone's gauge cost.
		Assert.Equal(50, Stat._CurrSG);
		Assert.Null(Gm._PlayerScript._UsingSkill);
		// 50 is below both costs, so every active-skill button, Cancel too, is disabled once no
		// skill is in use.
		Assert.False(Active._btnMeteor.isEnabled || Active._btnIceStone.isEnabled || Active._btnCancel.isEnabled);
	}

	[Fact]
	public void PauseStopsTimeResumesMutesSavedBacksUpAndQuitsToStageSelect()
	{
		StartStage(null);
		Run("press _btnPause");
		Run("wait 1");
		// Time.time is recorded while paused; it must still be this after the backup and must grow
		// only after Resume.
		float now = Time.time;
		Assert.True(Ui._PauseScr.IsOpen);
		Assert.False(Ui._GamePlayScr.IsOpen);
		Assert.Contains("now on", Run("press _tglMute"));
		Assert.True(SoundManager.s_Inst._IsMute && SavedOnDisk()._IsMute);
		Run("press _btnBackup");
		Run("press _btnYES");
		Run("wait 0.5");
		Assert.True(File.Exists(Path.Combine(DataPath, "Backup.xml")));
		Assert.True(OnScreen("_BackupSuccessMsg: Backup complete."));
		Assert.Equal(now, Time.time);
		Run("press _btnResume");
		Run("wait 1");
		Assert.True(Ui._GamePlayScr.IsOpen);
		Assert.True(Time.time > now);
		Run("press _btnPause");
		Run("wait 1");
		Run("press _btnQuit");
		Run("wait 3");
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
		// Quitting from pause leaves timeScale at 1 for the next scene.
		Assert.Equal(1f, Time.timeScale);
	}

	// The game as a saved game holds it: wave, state, gate, kills, MP, SG, the player, the towers and the live monsters.
	static string GameState()
	{
		// Positions are rounded to 0.1 and the invariant culture is used, so the string does not
		// change with small float noise or a comma culture.
		string state = string.Format(CultureInfo.InvariantCulture, "wave {0} {1} gate {2} kills {3} mp {4} sg {5} player {6:0.0},{7:0.0}",
			Mobs._CurrentWave, Mobs._eGameState, Mobs._CurrDefenceHP, Mobs._DeadMobCount, Stat._CurrMp, Stat._CurrSG,
			Gm._PlayerScript._Trans.position.x, Gm._PlayerScript._Trans.position.z);
		foreach (TowerAI t in Gm._TowerMgr._mapPlacedTower.Values)
			state += string.Format(CultureInfo.InvariantCulture, " | {0} {1} at {2:0.0},{3:0.0} kills {4}", t._Base._RTTI, t._Base._Stat._Level, t._Trans.position.x, t._Trans.position.z, t._KillCount);
		List<string> mobs = new List<string>();
		// Dead monsters are left out; only the ones still in play count toward the state.
		foreach (MonsterAI m in Mobs._Monsters.Values)
			if (m._eState != eMonsterState.Deaded)
				mobs.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} at {2:0.0},{3:0.0} hp {4}", m._WaveNum, m._MobSetIndex, m._Trans.position.x, m._Trans.position.z, m._CurHP));
		// Sorting makes the list independent of the dictionary's order. With no live monsters, the
		// string ends in " | ".
		mobs.Sort();
		return state + " | " + string.Join(" | ", mobs);
	}

	[Fact]
	public void SaveAndQuitInTheLastWaveWritesTheGameWhichContinueLoadsAsItWasAndPlayGoesOnToTheEnd()
	{
		StartStage(null);
		PlaceElec();
		// At 4x, one second between Skips lets each of the five waves be called in turn.
		Run("press _btn4X");
		for (int wave = 0; wave < 5; wave++)
		{
			Run("press _btnSkip");
			Run("wait 1");
		}
		foreach (MonsterAI m in Mobs._Monsters.Values)
			if (5 == m._WaveNum) m._CurHP = 1;		// the tower's next shot kills the king, who lies dead for 3 s
		Run("wait 0.5");
		Run("press _btnPause");
		Run("wait 1");
		Run("press _btnSaveAndQuit");
		// Taken after Save and Quit is pressed but before Yes, so it is the game as the saved game
		// writes it.
		string before = GameState();
		Assert.Contains("wave 5 WaveEnded gate 14 kills 6", before);		// every monster out, the king dead
		Assert.Contains("Electronic 1 at -5.0,1.0", before);
		Run("press _btnYES");
		Assert.True(EngineHost.QuitRequested);
		// The string read back from disk is checked only at its start.
		Assert.StartsWith("0|1|1|5|", SavedGameOnDisk());

		Commands.Start();
		Run("press _btnPlay");
		Run("wait 3");
		Assert.Equal(ScreenState.Open, StageSelecUIManager.s_Inst._Continue.state);
		Run("press _btnContinue");
		Run("press _btnYES");
		Run("wait 3");
		// Polls for up to 10 short steps until the continue object has been used and destroyed.
		for (int frame = 0; frame < 10 && GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME) != null; frame++) Run("wait 0.01");
		Assert.Equal("Scene_GamePlay", EngineHost.CurrentScene);
		Assert.Equal(before, GameState());
		// The restored game plays on to the clear screen, so the loaded monsters and towers work
		// and do not just look right.
		Run("wait 20");
		Assert.True(Ui._GameClearScr.IsOpen);
	}

	[Fact]
	public void ASkillLevelIsRefusedWithoutPointsAndAtItsMaximum()
	{
		StartStage(save => save.UpdateLevel(6, 0, 5));
		Run("press _btnSkillOpen");
		Run("wait 1");
		// Insight stops at level 3: the fourth press is refused and costs nothing, which leaves 5
		// - 3 = 2 SP.
		for (int i = 0; i < 4; i++) Upgrade("_btnInsite");
		Assert.True(OnScreen("_txtInsiteLv: 3:MAX"));
		Assert.Equal(new[] { 3, 2 }, new[] { Stat._InsiteLv, Stat._CurrSp });
		// Two SP buy two Ice Stone levels; the third press is refused without points.
		for (int i = 0; i < 3; i++) Upgrade("_btnIceStone");
		Assert.Equal(new[] { 2, 0 }, new[] { Stat._IceStoneLv, Stat._CurrSp });
		SaveData_VER_1_1000.SaveDataEntity saved = SavedOnDisk();
		Assert.Equal(new[] { 3, 2, 0 }, new[] { saved._SkillInsite, saved._SkillIceStone, saved._CurSp });
	}

	[Fact]
	public void AnActiveSkillIsRefusedWithoutItsGauge()
	{
		StartStage(save => save.UpdateSkillData(0, 0, 0, 0, 1, 0, 0));
		// 299 is one short of Meteor's 300-point cost.
		Stat._CurrSG = 299;
		// Half a second lets the active skill screen update its button from the new gauge.
		Run("wait 0.5");
		Assert.Contains("cannot be pressed", Run("press _btnMeteor"));
		// The player's own check refuses the skill too, not only the button.
		Assert.False(Gm._PlayerScript.SetActiveSkillUse(eSkillType.Meteor));
		Assert.Equal(ePlayerState.Idle, Stat._eState);
		Stat._CurrSG = 300;
		Run("wait 0.5");
		Assert.Contains("pressed", Run("press _btnMeteor"));
		Assert.Equal(ePlayerState.ActiveSkill, Stat._eState);
	}

	[Fact]
	public void TheContinueStringIsWrittenAndReadBackWhole()
	{
		// as the game wrote it in the second wave: an Electric Lv2 tower in the Might aura, a slime hit once (HP 30 - 19.8)
		string saved = ("0|1|1|1|20|0|0|0|0|13.266643|2|-14.933419|8.20009|-4.565248|0|0.78262395|20|110|1|1|2|1|-5|0|1|0|2|"
			+ "1|4|-10|0|3|0|0|3|0|0|-3|6|0|-3|-7.34999|0|3|0|1|1|10.199999|").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
		// The object is given the name the game looks up for a saved game.
		ContinueObject co = new GameObject(ContinueObject.s_CONTINUEOBJ_NAME).AddComponent<ContinueObject>();
		co.RestoreFromLoadedString(saved);
		Assert.Equal(new object[] { 1, eGameStatus.WaitNext, 1, 1 }, new object[] { co._WaveNum, co._eCurrGameStatus, co._Towers.Count, co._Monsters.Count });
		// Writing the restored object gives back the same text, character for character.
		Assert.Equal(saved, co.GetStringForWrite());
		co.ClearGameData();
		Assert.EndsWith("|0|0|", co.GetStringForWrite());		// no towers, no monsters
	}
}
