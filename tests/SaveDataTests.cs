// The data tables and the save files, through ResourceData and GameSaveLoad as the game calls them.
using System.IO;
using System.Xml.Serialization;
using Xunit;

public class SaveDataTests : GameTest
{
	[Fact]
	public void TheTablesLoadThroughResourceData()
	{
		ResourceData res = LoadSave();
		// The current save format's version string; episodes come back as text by index.
		Assert.Equal("1_1000", res._LastVersionStr);
		Assert.Equal("0", res._XMLStageList.GetEpisode(0));
		Assert.Equal("1", res._XMLStageList.GetEpisode(1));
		Assert.True(res._XMLWaveList.GetSize() > 0 && res._XMLWaveList_Hard.GetSize() > 0 && res._XMLWaveList_Hell.GetSize() > 0);
		Assert.Equal(3, res._XMLTextStageSelect.GetSize());
	}

	[Fact]
	public void TheFirstStartCreatesTheSaveAndTheNextLoadsIt()
	{
		ResourceData first = LoadSave();
		// The first load into an empty data folder writes all three save files.
		foreach (string file in new[] { "SaveData.xml", "RankData.xml", "Version.xml" })
			Assert.True(File.Exists(Path.Combine(DataPath, file)), file);
		Assert.Equal(1, first._XMLSave._SaveData._Entity._Level);

		// The arguments are level, exp and SP, as the field checks below show; SavePlayer writes
		// them and a new load reads them back.
		first._XMLSave.UpdateLevel(4, 12, 3);
		first._XMLSave.SavePlayer(first._LastVersionStr);
		Assert.Equal(4, LoadSave()._XMLSave._SaveData._Entity._Level);
	}

	[Fact]
	public void EveryUpdateHoldsAcrossANewStart()
	{
		ResourceData res = LoadSave();
		GameSaveLoad save = res._XMLSave;
		save.UpdateLanguageData(res, eLanguage.Korea);
		save.UpdateSoundData(true);
		// Stores episode, stage and difficulty as the last selection.
		save.UpdateSelectStageData(1, 2, eDIFFICULTY.Hard);
		save.UpdateLevel(5, 40, 2);
		// The arguments map to Insite, Might, Haste, HolyFreeze and Meteor in that order.
		save.UpdateSkillData(1, 2, 3, 0, 1, 0, 0);
		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 2, (int)eRANK.A, 61.5f);
		save.SavePlayer(res._LastVersionStr);
		save.SaveGame(res._LastVersionStr);

		ResourceData again = LoadSave();
		SaveData_VER_1_1000.SaveDataEntity e = again._XMLSave._SaveData._Entity;
		Assert.Equal(eLanguage.Korea, again._eLanguage);
		Assert.True(e._IsMute);
		Assert.Equal(new[] { 1, 2, (int)eDIFFICULTY.Hard }, new[] { e._LastSelectedEpisode, e._LastSelectedStage, e._SelectedDifficulty });
		Assert.Equal(new[] { 5, 40, 2 }, new[] { e._Level, e._CurExp, e._CurSp });
		Assert.Equal(new[] { 1, 2, 3, 0, 1 }, new[] { e._SkillInsite, e._SkillMight, e._SkillHast, e._SkillHolyFreeze, e._SkillMeteor });
		eRANK normal, hard, hell;
		float normalTime, hardTime, hellTime;
		// Gives rank and clear time for each difficulty of episode 1, stage 2.
		again._XMLSave.GetStageClearRank(1, 2, out normal, out hard, out hell, out normalTime, out hardTime, out hellTime);
		Assert.Equal(eRANK.A, normal);
		Assert.Equal(61.5f, normalTime);
		// A difficulty never cleared reads as eRANK.Error.
		Assert.Equal(eRANK.Error, hard);
	}

	[Fact]
	public void AStageClearKeepsTheBetterRankAndMovesTheLastClearOn()
	{
		GameSaveLoad save = LoadSave()._XMLSave;
		eRANK normal, hard, hell;
		float time, t2, t3;

		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.B, 90f);
		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.C, 50f);   // worse rank: kept B and its time
		save.GetStageClearRank(1, 1, out normal, out hard, out hell, out time, out t2, out t3);
		Assert.Equal(eRANK.B, normal);
		Assert.Equal(90f, time);

		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.B, 70f);   // same rank, faster
		save.GetStageClearRank(1, 1, out normal, out hard, out hell, out time, out t2, out t3);
		Assert.Equal(70f, time);

		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.S, 95f);   // better rank, slower
		// A Hell clear is stored apart from Normal and leaves Hard uncleared.
		save.UpdateStageClearData(eDIFFICULTY.Hell, 1, 1, (int)eRANK.D, 10f);
		save.GetStageClearRank(1, 1, out normal, out hard, out hell, out time, out t2, out t3);
		Assert.Equal(new[] { eRANK.S, eRANK.Error, eRANK.D }, new[] { normal, hard, hell });
		Assert.Equal(95f, time);

		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 3, (int)eRANK.A, 1f);
		save.UpdateStageClearData(eDIFFICULTY.Normal, 1, 2, (int)eRANK.A, 1f);    // an earlier stage: the last clear stays
		Assert.Equal(new[] { 1, 3 }, new[] { save._SaveRankData._Entity._LastClearEpisode, save._SaveRankData._Entity._LastClearStage });
		// Episode 2 stage 1 replaces 1-3 as the last clear although its stage number is lower.
		save.UpdateStageClearData(eDIFFICULTY.Normal, 2, 1, (int)eRANK.A, 1f);    // a new episode
		Assert.Equal(new[] { 2, 1 }, new[] { save._SaveRankData._Entity._LastClearEpisode, save._SaveRankData._Entity._LastClearStage });
	}

	[Fact]
	public void ABackupIsBroughtBackAndWithoutOneRestoreFails()
	{
		ResourceData res = LoadSave();
		// A fresh data folder has no backup, so RestoreBackup returns false.
		Assert.False(res._XMLSave.RestoreBackup(res));

		res._XMLSave.UpdateLevel(7, 0, 6);
		res._XMLSave.UpdateStageClearData(eDIFFICULTY.Normal, 1, 1, (int)eRANK.C, 30f);
		res._XMLSave.SavePlayer(res._LastVersionStr);
		res._XMLSave.SaveGame(res._LastVersionStr);
		// The backup is taken at level 7 with a C on stage 1-1.
		Assert.True(res._XMLSave.MakeBackup());

		res._XMLSave.UpdateLevel(9, 0, 8);
		res._XMLSave.SavePlayer(res._LastVersionStr);
		// Level 9 was saved over it; the restore brings level 7 and the rank back, as the new load
		// confirms.
		Assert.True(res._XMLSave.RestoreBackup(res));

		ResourceData again = LoadSave();
		Assert.Equal(7, again._XMLSave._SaveData._Entity._Level);
		Assert.Equal((int)eRANK.C, again._XMLSave._SaveRankData._Entity._Stage1_1Rank);

		File.Delete(Path.Combine(DataPath, "Backup.xml"));		// a backup without its save file: restore fails, the save stays
		Assert.False(again._XMLSave.RestoreBackup(again));
		Assert.Equal(7, again._XMLSave._SaveData._Entity._Level);
		Assert.Equal(7, LoadSave()._XMLSave._SaveData._Entity._Level);
	}

	/// <summary>
	/// Serializes data with an XmlSerializer for its type into a file created or overwritten at
	/// path; the using block closes the file.
	/// </summary>
	static void Write<T>(string path, T data)
	{
		using (FileStream f = File.Create(path)) new XmlSerializer(typeof(T)).Serialize(f, data);
	}

	[Fact]
	public void ASaveOfVersion1_0002IsUpgraded()
	{
		// Old-format save and rank files are written directly, with Version.xml naming 1_0002, so
		// the next load has to upgrade them.
		SaveData_VER_1_0002 old = new SaveData_VER_1_0002();
		old._Entity._Level = 6;
		old._Entity._Language = (int)eLanguage.Japan;
		old._Entity._SkillMight = 2;
		old._Entity._SkillMeteor = 1;
		SaveRankData_VER_1_0002 oldRank = new SaveRankData_VER_1_0002();
		oldRank._Entity._Stage1_2Rank = (int)eRANK.B;
		oldRank._Entity._LastClearStage = 2;
		oldRank._Entity._LastClearEpisode = 1;
		Write(Path.Combine(DataPath, "SaveData.xml"), old);
		Write(Path.Combine(DataPath, "RankData.xml"), oldRank);
		Write(Path.Combine(DataPath, "Version.xml"), new SaveData_VER_1_0000 { _Version = "1_0002" });

		ResourceData res = LoadSave();
		SaveData_VER_1_1000.SaveDataEntity e = res._XMLSave._SaveData._Entity;
		Assert.Equal(new[] { 6, 2, 1 }, new[] { e._Level, e._SkillMight, e._SkillMeteor });
		Assert.Equal(eLanguage.Japan, res._eLanguage);
		// The upgraded save reads the tutorial as not cleared.
		Assert.False(e._IsTutorialClear);
		Assert.Equal((int)eRANK.B, res._XMLSave._SaveRankData._Entity._Stage1_2Rank);
		Assert.Equal(2, res._XMLSave._SaveRankData._Entity._LastClearStage);
		// After the load Version.xml names the current version 1_1000.
		Assert.Contains("1_1000", File.ReadAllText(Path.Combine(DataPath, "Version.xml")));
	}
}
