/*
 * Builds player saves in the current 1_1000 format, either fresh or upgraded from a 1_0002 save.
 * CreateSaveData sets new-game defaults on an existing object, including a language chosen from
 * the device, while UpgradeSaveData copies a 1_0002 entity field by field into a new 1_1000
 * object. VersionManager picks between them by the stored version string and writes s_VERSIONSTR
 * back as the new version.
 */
using UnityEngine;
using System;

public class SaveCreate_Ver_11000
{
	public static string s_VERSIONSTR = "1_1000";
	
	public static void CreateSaveData(SaveData_VER_1_1000 Save)
	{
		////////////////////////////////////
		//플레이 정보
		Save._Entity._Level = 1;
		
        // Korean, Japanese and Spanish system languages each get their own LANGUAGE value; any
        // other, for example French, gets ENGLISH.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            Save._Entity._Language = (int)cGlobal.LANGUAGE.KOREAN;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            Save._Entity._Language = (int)cGlobal.LANGUAGE.JAPANESE;
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            Save._Entity._Language = (int)cGlobal.LANGUAGE.SPANISH;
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
		
		Save._Entity._SelectedDifficulty = 0;
		Save._Entity._LastSelectedEpisode = 0;
		Save._Entity._LastSelectedStage = 0;
		
		Save._Entity._IsMute = false;
		
		Save._Entity._IsTutorialClear = false;
	}
	
	/// <summary>
	/// Always hands back a new 1_1000 object. It returns true only when Version equals 1_0002;
	/// otherwise the output keeps its all-zero defaults and false is returned.
	/// </summary>
	public static bool UpgradeSaveData(string Version, object OldData, out SaveData_VER_1_1000 retSaveData)
	{
		retSaveData = new SaveData_VER_1_1000();
		if(SaveCreate_Ver_10002.s_VERSIONSTR == Version)
		{
			// An OldData of another type throws InvalidCastException at this cast.
			SaveData_VER_1_0002 VER_1_0002 = (SaveData_VER_1_0002)OldData;		
            // The stored language is carried over rather than re-detected from the current device.
            retSaveData._Entity._Language = VER_1_0002._Entity._Language;
			retSaveData._Entity._Level = VER_1_0002._Entity._Level;
			retSaveData._Entity._CurExp = VER_1_0002._Entity._CurExp;
			retSaveData._Entity._CurSp = VER_1_0002._Entity._CurSp;
			
			retSaveData._Entity._SkillInsite = VER_1_0002._Entity._SkillInsite;
			retSaveData._Entity._SkillMight = VER_1_0002._Entity._SkillMight;
			retSaveData._Entity._SkillHast = VER_1_0002._Entity._SkillHast;
			retSaveData._Entity._SkillHolyFreeze = VER_1_0002._Entity._SkillHolyFreeze;
			retSaveData._Entity._SkillMeteor = VER_1_0002._Entity._SkillMeteor;
			retSaveData._Entity._SkillIceStone = VER_1_0002._Entity._SkillIceStone;
			retSaveData._Entity._SkillShuffle = VER_1_0002._Entity._SkillShuffle;
			
			retSaveData._Entity._IsMute = VER_1_0002._Entity._IsMute;
			
			retSaveData._Entity._SelectedDifficulty = VER_1_0002._Entity._SelectedDifficulty;
			retSaveData._Entity._LastSelectedEpisode = VER_1_0002._Entity._LastSelectedEpisode;
			retSaveData._Entity._LastSelectedStage = VER_1_0002._Entity._LastSelectedStage;
			
			// 1_0002 has no tutorial flag, so upgraded saves start with it false.
			retSaveData._Entity._IsTutorialClear = false;
			
			return true;
		}
		return false;
	}
}
