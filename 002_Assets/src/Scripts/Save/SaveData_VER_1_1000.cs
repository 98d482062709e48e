/*
 * Current 1_1000 save layout: the 1_0002 fields plus _IsTutorialClear, with ranks and clear times
 * kept apart in SaveRankData_VER_1_1000; a new instance starts with every field 0 or false.
 */
using UnityEngine;

public class SaveData_VER_1_1000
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
		
		public int _SelectedDifficulty;
		public int _LastSelectedEpisode;
		public int _LastSelectedStage;
		
		//Current Info
		public bool _IsMute;
		public bool _IsTutorialClear;
	}
	
	public SaveDataEntity _Entity;
}
