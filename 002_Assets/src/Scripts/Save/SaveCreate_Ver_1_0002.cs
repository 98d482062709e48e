/*
 * Fills a version 1_0002 save with new-game defaults: a language taken from the device,
 * experience, SP and seven skill fields at 0, sound not muted, and difficulty, episode and stage
 * selection at 0 rather than 1.
 */
using UnityEngine;

public class SaveCreate_Ver_10002
{
	public static string s_VERSIONSTR = "1_0002";
	
	public static void CreateSaveData(SaveData_VER_1_0002 Save)
	{
		////////////////////////////////////
		//플레이 정보
		Save._Entity._Level = 1;
		
        // Only a Korean system language maps to KOREAN; any other, for example Japanese, falls
        // back to ENGLISH.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            Save._Entity._Language = (int)cGlobal.LANGUAGE.KOREAN;
        }
        else
        {
            Save._Entity._Language = (int)cGlobal.LANGUAGE.ENGLISH;
        }

		Save._Entity._CurExp = 0;
		Save._Entity._CurSp = 0;
		
		Save._Entity._SkillInsite = 0;
		Save._Entity._SkillMight = 0;
		Save._Entity._SkillHast = 0;
		Save._Entity._SkillHolyFreeze = 0;
		Save._Entity._SkillMeteor = 0;
		Save._Entity._SkillIceStone = 0;
		Save._Entity._SkillShuffle = 0;
		
		Save._Entity._IsMute = false;
		
		Save._Entity._SelectedDifficulty = 0;
		Save._Entity._LastSelectedEpisode = 0;
		Save._Entity._LastSelectedStage = 0;
	}
}
