/*
 * Version 1_0002 save layout: compared with 1_0001 it adds language, difficulty and four more
 * skill fields and has no stage ranks; SaveCreate_Ver_11000.UpgradeSaveData reads it field by
 * field.
 */
using UnityEngine;

public class SaveData_VER_1_0002
{
	public struct SaveDataEntity
	{
		public int _Level;
		public int _Language;
		
		public int _CurExp;
		public int _CurSp;
		
		public int _SkillInsite;
		public int _SkillMight;
		public int _SkillHast;
		public int _SkillHolyFreeze;
		public int _SkillMeteor;
		public int _SkillIceStone;
		public int _SkillShuffle;
		
		//Current Info
		public bool _IsMute;
		
		public int _SelectedDifficulty;
		public int _LastSelectedEpisode;
		public int _LastSelectedStage;
	}
	
	public SaveDataEntity _Entity;
}
