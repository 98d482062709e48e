/*
 * Brings stored saves to format 1_1000. CreateNewSaveData fills the given player and rank objects
 * with 1_1000 defaults and returns false for any other version. CheckSaveData maps a stored
 * version to 1_1000 data: 1_0001 gets fresh defaults, 1_0002 is loaded through GameSaveLoad and
 * upgraded, and any failed load or upgrade returns false.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class VersionManager
{
	public static bool	CreateNewSaveData(string Version, object SaveData, object RankData)
	{
		if(SaveCreate_Ver_11000.s_VERSIONSTR == Version)
		{
			SaveCreate_Ver_11000.CreateSaveData(SaveData as SaveData_VER_1_1000);
			SaveCreateRank_Ver_11000.CreateSaveData(RankData as SaveRankData_VER_1_1000);
			return true;
		}
		
		return false;
	}
	
	public static bool CheckSaveData(string Version, GameSaveLoad XMLSave, out SaveData_VER_1_1000 retSaveData, out SaveRankData_VER_1_1000 retSaveRankData)
	{
		retSaveData = null;
		retSaveRankData = null;
			
		// Nothing from a 1_0001 save is read; both outputs are new default objects.
		if(SaveCreate_Ver_10001.s_VERSIONSTR == Version)
		{
			retSaveData = new SaveData_VER_1_1000();
			retSaveRankData = new SaveRankData_VER_1_1000();
	
			SaveCreate_Ver_11000.CreateSaveData(retSaveData);
			SaveCreateRank_Ver_11000.CreateSaveData(retSaveRankData);
		}
		else if(SaveCreate_Ver_10002.s_VERSIONSTR == Version)
		{
			object	TempData;
			object	TempRankData;
			if(XMLSave.LoadXML(Version, out TempData) == false)
			{
				cUtility.Assert(false);
				return false;
			}
			if(XMLSave.LoadRankXML(Version, out TempRankData) == false)
			{
				cUtility.Assert(false);
				return false;
			}
			
			if(SaveCreate_Ver_11000.UpgradeSaveData(Version, TempData, out retSaveData)	== false)
			{
				cUtility.Assert(false);
				return false;
			}
			if(SaveCreateRank_Ver_11000.UpgradeSaveData(Version, TempRankData, out retSaveRankData)	== false)
			{
				cUtility.Assert(false);
				return false;
			}
		}
		else
		{
			//정의된 버젼이 없는 경우
		}
		
		// This runs for every version that gets this far, including unmatched ones whose outputs
		// stay null, and the method then returns true.
		XMLSave.SavePlayer(SaveCreate_Ver_11000.s_VERSIONSTR);
		XMLSave.SaveGame(SaveCreate_Ver_11000.s_VERSIONSTR);
		
		return true;
	}
}
