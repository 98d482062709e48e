/*
 * Holds the version 1_0001 save layout as one struct of public fields: level, experience, SP,
 * three skill fields, last selection, last cleared stage and episode, a rank for each of stages 1
 * to 30, and a mute flag. VersionManager.CheckSaveData never reads this layout; a 1_0001 version
 * is replaced with fresh 1_1000 defaults.
 */
using UnityEngine;

public class SaveData_VER_1_0001
{
	public struct SaveDataEntity
	{
		////////////////////////////////////
		//플레이 정보
		public int _Level;
		public int _CurExp;
		public int _CurSp;
		
		public int _SkillInsite;
		public int _SkillMite;
		public int _SkillHast;
		
		public int _LastSelectedEpisode;
		public int _LastSelectedStage;
		
		//마지막 클리어한 스테이지
		public int _LastClearStage;
		public int _LastClearEpisode;
		
		//각 스테이지 등급
		public int _Stage1Rank;
		public int _Stage2Rank;
		public int _Stage3Rank;
		public int _Stage4Rank;
		public int _Stage5Rank;
		public int _Stage6Rank;
		public int _Stage7Rank;
		public int _Stage8Rank;
		public int _Stage9Rank;
		public int _Stage10Rank;
		public int _Stage11Rank;
		public int _Stage12Rank;
		public int _Stage13Rank;
		public int _Stage14Rank;
		public int _Stage15Rank;
		public int _Stage16Rank;
		public int _Stage17Rank;
		public int _Stage18Rank;
		public int _Stage19Rank;
		public int _Stage20Rank;
		public int _Stage21Rank;
		public int _Stage22Rank;
		public int _Stage23Rank;
		public int _Stage24Rank;
		public int _Stage25Rank;
		public int _Stage26Rank;
		public int _Stage27Rank;
		public int _Stage28Rank;
		public int _Stage29Rank;
		public int _Stage30Rank;
		
		//Current Info
		public bool _IsMute;
	}
	
	/// <summary>
	/// _Entity is a field of struct type, so callers can assign its members in place. Copying it
	/// into a local gives an independent copy whose edits do not reach this object.
	/// </summary>
	public SaveDataEntity _Entity;
}
