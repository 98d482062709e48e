/*
 * Fills a version 1_0001 save with new-game defaults (level 1; experience, SP and the three skill
 * fields at 0; episode and stage selection at 1; nothing cleared; all thirty stage ranks 0) and
 * exposes s_VERSIONSTR, the tag that VersionManager.CheckSaveData matches before building fresh
 * 1_1000 data instead.
 */
using UnityEngine;

public class SaveCreate_Ver_10001
{
	public static string s_VERSIONSTR = "1_0001";
	
	/// <summary>
	/// Writes through Save._Entity, a struct field, so each assignment changes the stored entity in
	/// place. A null Save throws NullReferenceException on the first write.
	/// </summary>
	public static void CreateSaveData(SaveData_VER_1_0001 Save)
	{
		////////////////////////////////////
		//플레이 정보
		Save._Entity._Level = 1;
		Save._Entity._CurExp = 0;
		Save._Entity._CurSp = 0;
		
		Save._Entity._SkillInsite = 0;
		Save._Entity._SkillMite = 0;
		Save._Entity._SkillHast = 0;
		
		Save._Entity._LastSelectedEpisode = 1;
		Save._Entity._LastSelectedStage = 1;
		
		//마지막 클리어한 스테이지
		Save._Entity._LastClearStage = 0;
		Save._Entity._LastClearEpisode = 0;
		
		//각 스테이지 등급
		Save._Entity._Stage1Rank = 0;
		Save._Entity._Stage2Rank = 0;
		Save._Entity._Stage3Rank = 0;
		Save._Entity._Stage4Rank = 0;
		Save._Entity._Stage5Rank = 0;
		Save._Entity._Stage6Rank = 0;
		Save._Entity._Stage7Rank = 0;
		Save._Entity._Stage8Rank = 0;
		Save._Entity._Stage9Rank = 0;
		Save._Entity._Stage10Rank = 0;
		Save._Entity._Stage11Rank = 0;
		Save._Entity._Stage12Rank = 0;
		Save._Entity._Stage13Rank = 0;
		Save._Entity._Stage14Rank = 0;
		Save._Entity._Stage15Rank = 0;
		Save._Entity._Stage16Rank = 0;
		Save._Entity._Stage17Rank = 0;
		Save._Entity._Stage18Rank = 0;
		Save._Entity._Stage19Rank = 0;
		Save._Entity._Stage20Rank = 0;
		Save._Entity._Stage21Rank = 0;
		Save._Entity._Stage22Rank = 0;
		Save._Entity._Stage23Rank = 0;
		Save._Entity._Stage24Rank = 0;
		Save._Entity._Stage25Rank = 0;
		Save._Entity._Stage26Rank = 0;
		Save._Entity._Stage27Rank = 0;
		Save._Entity._Stage28Rank = 0;
		Save._Entity._Stage29Rank = 0;
		Save._Entity._Stage30Rank = 0;
	}
}
