// A stage played from its start to its clear or fail, through GameManager and the classes it joins, reached as a player
// reaches it: the main menu's Play, stage select's first stage, Start. Stage 1-1's map (Map/Stage1_1) has one road from
// Start (-10, 3) over (0, 3) and (0, -3) to the gate at (6, -3); the player stands at (-3, 0).
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>
	/// The tower screen comes from the play UI's general screen field, cast to TowerUpgradeUI so
	/// tests can read its texts and buttons.
	/// </summary>
	static TowerUpgradeUI Upgrade { get { return (TowerUpgradeUI)Ui._TowerUpgradeScr; } }

	/// <summary>
	/// Formats with the invariant culture, so a fractional coordinate such as a monster's position
	/// goes out with a decimal point whatever culture a test has set.
	/// </summary>
	static void Tap(Vector3 p) { Run(string.Format(CultureInfo.InvariantCulture, "ground {0} {1}", p.x, p.z)); }

	// Chooses the tower's icon, taps the ground point and lets the player walk there.
	static TowerAI Place(string icon, int x, int z)
	{
		Run("press " + icon);
		Run("ground " + x + " " + z);
		// Three seconds lets the player walk from (-3, 0) to the point and build; TowerAt then
		// returns null if the placement was refused.
		Run("wait 3");
		return TowerAt(x, z);
	}

	// Taps a tower and waits for its screen to open.
	static void Select(int x, int z)
	{
		Run("ground " + x + " " + z);
		Run("wait 0.5");
	}

	static TowerAI TowerAt(float x, float z)
	{
		// Matches on x and z only, each within 0.1, and returns the first placed tower found;
		// height plays no part.
		foreach (TowerAI t in Gm._TowerMgr._mapPlacedTower.Values)
			if (Math.Abs(t._Trans.position.x - x) < 0.1f && Math.Abs(t._Trans.position.z - z) < 0.1f) return t;
		return null;
	}

	static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.1f; }

	[Fact]
	public void TheChosenStagesMapLoadsAndItsFirstWaveStartsWhenTheCountdownEnds()
	{
		StartStage(null);
		Assert.Equal(new[] { 1, 1, 20, 5 }, new[] { Mobs._CurrEpisode, Mobs._CurrStageNum, Mobs._CurrDefenceHP, Mobs._Waves.Count });
		Assert.True(Near(new Vector3(-10, 0, 3), Mobs._WayPoints[0].WayArray[0]));
		// The 39 to 40 s range allows for the time already run since the countdown began, which
		// the timer text shows as 39.
		Assert.InRange(Mobs._NextWaveStartTime - Time.time, 39f, 40f);
		Assert.True(OnScreen("txtTimer: 39"));
		// 38 s and then 2 s more take the clock past the 40 s countdown: at 38 the stage still
		// waits with no monster, and by 40 the first wave runs with its first monster out.
		Run("wait 38");
		Assert.Equal(eGameStatus.WaitStart, Mobs._eGameState);
		Assert.Empty(Mobs._Monsters);
		Run("wait 2");
		Assert.Equal(eGameStatus.RuningWave, Mobs._eGameState);
		Assert.Single(Mobs._Monsters);
		Assert.Equal("Sound/BGM/NormalWave", SoundManager.s_Inst._CurrBGM);
	}

	[Fact]
	public void AStageReadsItsTablesAlikeWhereTheLocaleWritesADecimalComma()
	{
		// es-ES writes 1.5 as 1,5; each value asserted below has a fractional part, so each shows
		// whether the tables are read apart from the locale.
		InCulture("es-ES", () =>
		{
			// By the argument order the save test checks, this stores Insite 1 and Haste 1, which
			// gives the Haste aura the Wind tower check relies on.
			StartStage(save => save.UpdateSkillData(1, 0, 1, 0, 0, 0, 0));
			Assert.Equal(1.5f, Place("_tglFireIcon", -1, 1)._Base._Stat._FireRate);
			Assert.InRange(Place("_tglWindIcon", -3, 5)._Base._Stat._CurChargeRate, 1.34f, 1.36f);		// 1.5 s x Haste's 0.9 in the aura
			Assert.Equal(3.5f, Stat._SkillMeteorList[1].SkillRange);
			// Skip starts the first wave at once, so its first monster exists to read.
			Run("press _btnSkip");
			Assert.Equal(1.5f, Mobs._Waves[0]._Mobs[0].Interval);
			Assert.Equal(1.5f, Mobs._Monsters[0]._Speed);
		});
	}

	[Fact]
	public void TheWaveStartButtonSendsTheMonstersAlongTheirWayPoints()
	{
		StartStage(null);
		Run("press _btnSkip");
		MonsterAI slime = Mobs._Monsters[0];
		Assert.True(Near(new Vector3(-10, 0, 3), slime._Trans.position));
		Run("wait 8");		// 12 of the road's 22 units at 1.5 a second: past the first turn
		// The road's legs run 10, 6 and 6 units, so 12 units lies on the second leg, path 2, where
		// x stays 0.
		Assert.Equal(2, slime._CurrPath);
		Assert.True(Near(Camera.main.transform.forward, slime._Trans.FindChild("HpBar(Clone)").forward));		// its HP bar faces the camera
		Assert.InRange(slime._Trans.position.x, -0.1f, 0.1f);
		Run("wait 4");		// past the second turn, on to the gate
		// At 12 s the slime has gone 18 units, 2 into the third leg, so the path is 3 and z is -3.
		Assert.Equal(3, slime._CurrPath);
		Assert.InRange(slime._Trans.position.z, -3.1f, -2.9f);
		Assert.InRange(slime._Trans.position.x, 0f, 6f);
	}

	[Fact]
	public void AMonsterAtTheGateTakesItsAttackFromTheGateAndLeavesTheGame()
	{
		StartStage(null);
		Run("press _btnSkip");
		MonsterAI slime = Mobs._Monsters[0];
		// 15 s at 1.5 units a second is 22.5 units, past the end of the 22-unit road.
		Run("wait 15");
		// The destroyed monster is expected to compare equal to null, and its key 0 to be gone
		// from the monster map.
		Assert.True(slime == null);
		Assert.False(Mobs._Monsters.ContainsKey(0));
		// The gate loses one of its 20 HP, and the slime counts as passed, not dead.
		Assert.Equal(new[] { 19, 1, 0 }, new[] { Mobs._CurrDefenceHP, Mobs._PassMobCount, Mobs._DeadMobCount });
		Assert.True(OnScreen("_txtGateHp: 19"));
	}

	[Fact]
	public void ATowerOfEachBaseTypeIsPlacedOnAFreeGroundPointForItsMP()
	{
		StartStage(save => save.UpdateLevel(2, 0, 1));		// 230 MP: enough for all four
		Assert.Equal(eTowerType.Electronic, Place("_tglElecIcon", -5, 1)._Base._RTTI);
		// MP falls 230, 180, 130, 70, 10: Electric and Wind take 50 each, Fire and Ice 60 each.
		Assert.Equal(180, Stat._CurrMp);
		Assert.Equal(eTowerType.Wind, Place("_tglWindIcon", -3, 5)._Base._RTTI);
		Assert.Equal(130, Stat._CurrMp);
		Assert.Equal(eTowerType.Fire, Place("_tglFireIcon", -1, 1)._Base._RTTI);
		Assert.Equal(70, Stat._CurrMp);
		Assert.Equal(eTowerType.Ice, Place("_tglIceIcon", 2, -1)._Base._RTTI);
		Assert.Equal(10, Stat._CurrMp);
		Assert.Equal(ePlayerState.Idle, Stat._eState);
		Assert.True(OnScreen("_txtMp: MP : 10/230"));
	}

	[Fact]
	public void PlacementIsRefusedOnTheRoadOnAnotherTowerAndWithoutTheMP()
	{
		StartStage(null);
		Place("_tglElecIcon", -5, 1);
		Run("press _tglWindIcon");
		// (-5, 3) lies on the road's first leg at z = 3, so nothing is built there.
		Run("ground -5 3");
		Run("wait 3");
		Assert.Null(TowerAt(-5, 3));
		// (-5, 1) already holds the Electric tower, so this tap is refused too, and the player
		// stays in place mode with MP still 150.
		Run("ground -5 1");
		Run("wait 3");
		Assert.Single(Gm._TowerMgr._mapPlacedTower);
		Assert.Equal(new object[] { 150, ePlayerState.PlaceMode }, new object[] { Stat._CurrMp, Stat._eState });
		// Place mode is cancelled so the next Place can press its icon anew.
		Run("press _btnCancelPlace");
		Place("_tglWindIcon", -3, 5);
		Place("_tglFireIcon", -1, 1);
		Assert.Equal(40, Stat._CurrMp);
		// After Wind and Fire, 200 - 50 - 50 - 60 leaves 40 MP, less than Ice's 60, so the toggle
		// reports itself off and place mode is not entered.
		Assert.Contains("now off", Run("press _tglIceIcon"));
		Assert.Equal(ePlayerState.Idle, Stat._eState);
	}

	[Fact]
	public void TowersShootMonstersInRangeAndAKillGivesExpMPAndSkillGauge()
	{
		StartStage(null);
		TowerAI elec = Place("_tglElecIcon", -5, 1);
		Run("press _btnSkip");
		Run("wait 9");
		Assert.Equal(new[] { 2, 2, 0 }, new[] { elec._KillCount, Mobs._DeadMobCount, Mobs._PassMobCount });
		// The asserted 170 MP is the 150 left after the Electric tower plus 20 from the two kills;
		// the gate keeps its 20 HP since neither monster passed.
		Assert.Equal(new[] { 170, 20, 40 }, new[] { Stat._CurrMp, Stat._CurrExp, Stat._CurrSG });
		Assert.Equal(20, Mobs._CurrDefenceHP);
	}

	[Fact]
	public void ASelectedTowerShowsItsStatsAndUpgradesForItsMP()
	{
		StartStage(null);
		TowerAI elec = Place("_tglElecIcon", -5, 1);
		Select(-5, 1);
		Assert.True(Upgrade.IsOpen);
		Assert.Equal(new[] { "Electric Lv1", "Electric Lv2", "80" }, new[] { Upgrade._txtName.text, Upgrade._txtNextName.text, Upgrade._txtNextMp.text });
		Run("press _btnUpgrade");
		Assert.Equal(2, elec._Base._Stat._Level);
		// The upgrade keeps the same TowerAI object at the same place.
		Assert.Same(elec, TowerAt(-5, 1));
		// The upgrade costs the 80 MP the screen showed, so 150 falls to 70.
		Assert.Equal(70, Stat._CurrMp);
		Assert.Equal("Electric Lv2", Upgrade._txtName.text);
	}

	[Fact]
	public void WithItsKillsAndMPALevelTwoTowerChangesRace()
	{
		StartStage(save => save.UpdateLevel(4, 0, 3));		// 290 MP
		TowerAI elec = Place("_tglElecIcon", -5, 1);
		Select(-5, 1);
		Run("press _btnUpgrade");
		// With no kills the race change is refused and the tower stays Electric.
		Run("press _btnRaceChange");		// no kills yet
		Assert.Equal(eTowerType.Electronic, TowerAt(-5, 1)._Base._RTTI);
		Run("press _btnClose");
		// Two waves are started so the tower can earn kills; the range 3 to 5 allows for how many
		// of them it shoots in the time.
		Run("press _btnSkip");
		Run("wait 3");
		Run("press _btnSkip");
		Run("wait 12");
		int kills = elec._KillCount, mp = Stat._CurrMp;
		Assert.InRange(kills, 3, 5);
		Select(-5, 1);
		Run("press _btnRaceChange");
		TowerAI earth = TowerAt(-5, 1);
		// The Earth tower that replaces it starts at level 3 and carries the Electric tower's kill
		// count; 150 MP is taken and the old tower object is destroyed.
		Assert.Equal(new object[] { eTowerType.Earth, 3, kills }, new object[] { earth._Base._RTTI, earth._Base._Stat._Level, earth._KillCount });
		Assert.Equal(mp - 150, Stat._CurrMp);
		Assert.True(elec == null);
	}

	// Two Volcanoes beside the road's first turn, made from Fire towers upgraded with the MP and kills given, then the
	// first wave's first monster, given HP enough to be burnt for a while.
	static MonsterAI TwoVolcanoesAndAMonster()
	{
		StartStage(null);
		Stat._CurrMp = 600;		// two fire towers, their upgrades and their race changes
		foreach (int x in new[] { -1, 1 })
		{
			// A race change was refused with no kills, so each Fire tower is given 3 before its
			// upgrade and change.
			Place("_tglFireIcon", x, 1)._KillCount = 3;
			Select(x, 1);
			Run("press _btnUpgrade");
			Run("press _btnRaceChange");
			Run("press _btnClose");
			Run("wait 1");
		}
		Assert.Equal(new[] { eTowerType.Volcano, eTowerType.Volcano }, new[] { TowerAt(-1, 1)._Base._RTTI, TowerAt(1, 1)._Base._RTTI });
		Run("press _btnSkip");
		MonsterAI slime = Mobs._Monsters[0];
		slime._CurHP = 1000;
		return slime;
	}

	[Fact]
	public void TwoVolcanoesBurnAMonsterInBothTheirRangesEachWithItsFireAttack()
	{
		MonsterAI slime = TwoVolcanoesAndAMonster();
		Run("wait 7");		// at the road's first turn, in both towers' range
		float hp = slime._CurHP;
		Run("wait 4");
		// 4 s × 20 × 2 towers = 160, inside the asserted 150 to 170.
		Assert.InRange(hp - slime._CurHP, 150f, 170f);		// 20 fire a second from each
	}

	[Fact]
	public void ASoldVolcanoBurnsTheMonsterNoMore()
	{
		MonsterAI slime = TwoVolcanoesAndAMonster();
		// At 6.5 s the monster is near the first turn, within both towers' range, when one tower
		// is sold.
		Run("wait 6.5");
		Select(-1, 1);
		Run("press _btnSell");
		float hp = slime._CurHP;
		Run("wait 4");
		// 4 s × 20 = 80 from the remaining tower.
		Assert.InRange(hp - slime._CurHP, 75f, 85f);		// the one left
	}

	[Fact]
	public void SellingATowerGivesItsMPBack()
	{
		StartStage(null);
		TowerAI elec = Place("_tglElecIcon", -5, 1);
		Select(-5, 1);
		Run("press _btnSell");
		// The Electric tower's 50 MP comes back, so 150 rises to 200.
		Assert.Equal(200, Stat._CurrMp);
		Assert.Empty(Gm._TowerMgr._mapPlacedTower);
		Assert.True(elec == null);
		Run("wait 1");
		Assert.False(Upgrade.IsOpen);
	}

	[Fact]
	public void AWarpMovesTheTowerOffTheRoadOnceYesIsPressed()
	{
		StartStage(null);
		TowerAI elec = Place("_tglElecIcon", -5, 1);
		Select(-5, 1);
		Run("press _btnTowerWarp");
		// Warp mode shows the placement grid until the move is confirmed.
		Assert.True(Gm._GridObj.renderer.enabled);
		Run("ground -5 3");		// the road
		// A road tap opens no confirmation; the free point's tap does.
		Assert.False(Ui._YesNoPopupScr._IsPopupShow);
		Run("ground 2 1");
		Assert.Equal("Move the tower here?", Ui._YesNoPopupScr._txtMsg.text);
		Run("press _btnYES");
		Assert.Same(elec, TowerAt(2, 1));
		// With its warp used the count reads 0, and once the tower is reselected its warp button
		// is disabled.
		Assert.Equal(0, elec._Base._WarpCount);
		Assert.False(Gm._TowerMgr._IsTowerWarpMode || Gm._GridObj.renderer.enabled);
		Run("wait 1");
		Select(2, 1);
		Assert.False(Upgrade._btnTowerWarp.isEnabled);
	}

	[Fact]
	public void APickedMonsterIsTheTowersTargetAndItsInfoShows()
	{
		StartStage(null);
		TowerElec elec = (TowerElec)Place("_tglElecIcon", -7, 1)._Base;
		Run("press _btnSkip");
		// The first wave's monsters come 1.5 s apart, so at 1.6 s two are out and the tower aims
		// at the first.
		Run("wait 1.6");
		MonsterAI first = Mobs._Monsters[0], second = Mobs._Monsters[1];
		Assert.Same(first, elec._TargetMob);
		// Tapping the ground at the second monster's position picks it, and within a second the
		// tower retargets to it.
		Tap(second._Trans.position);
		Assert.Same(second, Mobs._AppointTarget);
		Assert.True(OnScreen("_txtMobName: Slime"));
		Run("wait 1");
		Assert.Same(second, elec._TargetMob);
	}

	[Fact]
	public void TheHeroFollowsAHeldFingerAcrossTheGroundAndStaysPutWithHoldOn()
	{
		StartStage(null);
		EngineHost.Touches(new[] { new Vector2(500, 300) }, new[] { new Vector2(800, 250) }, 30);
		int targets = 0;
		for (int frame = 0; frame < 32; frame++)
		{
			Vector3 before = Gm._PlayerScript._TargetPosition;
			EngineHost.Frame();
			// Counts frames where the player's target point moved; more than 10 show the target
			// following the finger along the drag.
			if (!Near(before, Gm._PlayerScript._TargetPosition)) targets++;
		}
		Assert.True(targets > 10);
		Assert.Equal(ePlayerState.Moveing, Stat._eState);
		Run("wait 3");
		Vector3 stood = Gm._PlayerScript.transform.position;
		// With hold on, a one-second drag back leaves the player where it stood.
		Run("press _btnHold");
		Run("drag 800 250 500 300 1");
		Run("wait 1");
		Assert.True(Near(stood, Gm._PlayerScript.transform.position));
	}

	[Fact]
	public void APinchZoomsTheCameraWithinItsLimitsAndTheAngleToggleTiltsIt()
	{
		StartStage(null);
		Run("pinch IN");
		// The third argument compares to 3 decimal places; three pinches in reach the upper limit
		// and five pinches out the lower one.
		Assert.Equal(18f, Gm._CameraScript._CurrZoomDist, 3);
		Run("pinch IN");
		Run("pinch IN");
		Assert.Equal(GameCamera.s_MAX_ZOOMDIST, Gm._CameraScript._CurrZoomDist);
		for (int i = 0; i < 5; i++) Run("pinch OUT");
		Assert.Equal(GameCamera.s_MIN_ZOOMDIST, Gm._CameraScript._CurrZoomDist);
		Run("press _tglCamAngle");
		Run("wait 2");
		// After 2 s the angle toggle has set the camera to 80 degrees at distance 8.
		Assert.True(OnScreen("camera: angle 80, distance 8.0"));
	}

	[Fact]
	public void ImmuneSpeedAndBossWavesAreAnnouncedAndTheSpeedTogglesChangeGameSpeed()
	{
		StartStage(null);
		Run("press _btnSkip");
		Run("wait 2");
		// The first two waves start with no announcement on screen.
		Run("press _btnSkip");
		Run("wait 3.5");
		Assert.False(OnScreen("WAVE"));
		Run("press _btnSkip");
		Run("wait 0.2");
		// The third wave is announced as immune with its own music, the fourth as speed in place
		// of the immune text, the fifth as the boss wave.
		Assert.True(OnScreen("txtWaveImmune: IMMUNE WAVE"));
		Assert.Equal("Sound/BGM/ImmuneWave", SoundManager.s_Inst._CurrBGM);
		Run("wait 2.5");
		Run("press _btnSkip");
		Run("wait 0.2");
		Assert.True(OnScreen("txtWaveSpeed: SPEED WAVE"));
		Assert.False(OnScreen("IMMUNE"));
		Run("wait 2.5");
		Run("press _btnSkip");
		Run("wait 0.2");
		Assert.Equal(eGameStatus.RuningWave, Mobs._eGameState);		// still spawning when the screen next looks
		Assert.True(OnScreen("txtWaveBoss: BOSS WAVE") && OnScreen("_txtMonsterCount: Monster:1/3"));
		// The boss wave shows its banner and monster count, and no countdown runs during it.
		Assert.False(OnScreen("txtTimer"));

		Run("press _btn2X");
		Assert.Equal(2f, Time.timeScale);
		Assert.Contains("now on", Run("press _btn4X"));
		Assert.Equal(4f, Time.timeScale);
		Assert.True(OnScreen("_btn2X[off], _btn4X[on]"));
		// Pressing the active 4X toggle turns it off and time scale returns to 1.
		Run("press _btn4X");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AfterTheLastWaveTheClearScreenRanksTheStageWhichIsSavedAndOKOpensTheNextStage()
	{
		StartStage(null);
		Run("press _btn4X");
		// At 4X the five waves start a second apart; with no tower placed, the 7 s after let the
		// last monsters reach the gate.
		for (int wave = 0; wave < 5; wave++)
		{
			Run("press _btnSkip");
			Run("wait 1");
		}
		Run("wait 7");
		Assert.True(Ui._GameClearScr.IsOpen);
		Assert.False(Ui._GamePlayScr.IsOpen);
		Assert.True(OnScreen("_staDRank: Rank D"));		// 13 monsters through, 17 of the gate's 20 HP taken
		Assert.True(OnScreen("_txtGateHP: 3"));
		SaveRankData_VER_1_1000.SaveRankDataEntity ranks = RanksOnDisk();
		// Rank and clear time are read back from the save files through a fresh ResourceData.
		Assert.Equal((int)eRANK.D, ranks._Stage1_1Rank);
		Assert.InRange(ranks._Stage1_1ClearTime, 30f, 60f);

		Run("press _btnOK");
		// OK puts time scale back from 4 to 1 before stage select loads.
		Assert.Equal(1f, Time.timeScale);
		Run("wait 3");
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
		// Clearing 1-1 enables stage 2's button, and stage 1's detail shows the D rank.
		Assert.True(StageSelecUIManager.s_Inst._StageUI[0]._btnStage2.isEnabled);
		Run("press Butt_Stage_1");
		Assert.True(StageSelecUIManager.s_Inst._StageDetailUI._RankD.renderer.enabled);
	}

	/// <summary>
	/// Each case gives the gate HP left and the rank expected to be shown and saved.
	/// </summary>
	[Theory]
	[InlineData(20, eRANK.S)]
	[InlineData(18, eRANK.A)]
	[InlineData(15, eRANK.B)]
	[InlineData(10, eRANK.C)]
	[InlineData(9, eRANK.D)]
	public void TheClearRankFollowsTheGateHPLeft(int gateHP, eRANK rank)
	{
		StartStage(null);
		// Sets the end state directly, the gate HP per case and the wave count at its end, so the
		// next frames rank the clear without playing waves.
		Mobs._CurrDefenceHP = gateHP;
		Mobs._CurrentWave = Mobs._Waves.Count;		// the last wave over and no monster left
		Mobs._eGameState = eGameStatus.WaveEnded;
		Run("wait 0.5");
		Assert.Equal((int)rank, Mobs._ClearRank);
		Assert.True(OnScreen("Rank " + rank));
		Assert.Equal((int)rank, RanksOnDisk()._Stage1_1Rank);
	}

	[Fact]
	public void TheGateFallingToZeroOpensTheFailScreenAndOKReturnsToStageSelect()
	{
		StartStage(null);
		// With 1 HP, the first monster to reach the gate, about 15 s in, ends the stage.
		Mobs._CurrDefenceHP = 1;
		Run("press _btnSkip");
		Run("wait 16");
		Assert.True(Ui._GameFailScr.IsOpen);
		Assert.False(Ui._GamePlayScr.IsOpen || Ui._TowerPlaceScr.IsOpen);
		Run("press _btnOK");
		Run("wait 3");
		Assert.Equal("Scene_StageSelect", EngineHost.CurrentScene);
		// A failed stage saves no rank and leaves stage 2 locked.
		Assert.Equal(0, RanksOnDisk()._Stage1_1Rank);
		Assert.False(StageSelecUIManager.s_Inst._StageUI[0]._btnStage2.isEnabled);
	}

	[Fact]
	public void TheStageIsLostWhenTheGateHPReachesZeroAndNoMoreWavesCome()
	{
		StartStage(null);
		// With 2 HP, the first monster at about 15 s leaves 1, and the second, 1.5 s behind, takes
		// the last.
		Mobs._CurrDefenceHP = 2;
		Run("press _btnSkip");
		Run("wait 15");
		Assert.Equal(1, Mobs._CurrDefenceHP);
		Assert.False(Ui._GameFailScr.IsOpen);
		Run("wait 1.5");
		Assert.Equal(eGameStatus.EndGame, Mobs._eGameState);
		Assert.True(Ui._GameFailScr.IsOpen);
		// The state stays EndGame: 20 more seconds bring no second wave, no monster and no clear
		// screen.
		Run("wait 20");
		Assert.Equal(new[] { 1, 0 }, new[] { Mobs._CurrentWave, Mobs._Monsters.Count });
		Assert.False(Ui._GameClearScr.IsOpen);
	}
}
