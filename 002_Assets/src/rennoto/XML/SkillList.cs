using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class SkillList
{
	public TextAsset _XMLData;
	public SkillListData _Data;
	
	public SkillList() {
	}

    public void Load() {
		if ( null == _XMLData ) {
			_XMLData = Resources.Load("XML/SkillList") as TextAsset;
		}
		
		if ( null == _XMLData ) {
			Debug.LogError(System.String.Format("{0}","Resources.Load(XML/SkillList) XML Load Failed!!"));
			return ;
		}

		string xmlString = _XMLData.text;
        
		XmlSerializer serializer = new XmlSerializer(typeof(SkillListData));
		StringReader reader = new StringReader(xmlString);
		
		_Data = serializer.Deserialize(reader) as SkillListData;
    }

	public int GetSize() {
		return (int)_Data.Data.Length;
	}
	
	public SkillListDataSetEntity[] GetArray() {
		return _Data.Data;
	}
	
	public SkillListDataSetEntity Get(int Idx) {
		return _Data.Data[Idx];
	}

	public string GetType(int Idx) {
		return _Data.Data[Idx].cType;
	}

	public string GetNameK(int Idx) {
		return _Data.Data[Idx].cNameK;
	}

	public string GetNameE(int Idx) {
		return _Data.Data[Idx].cNameE;
	}

	public string GetNameC(int Idx) {
		return _Data.Data[Idx].cNameC;
	}

	public string GetNameJ(int Idx) {
		return _Data.Data[Idx].cNameJ;
	}

	public string GetNameS(int Idx) {
		return _Data.Data[Idx].cNameS;
	}

	public string GetIsMaxSkill(int Idx) {
		return _Data.Data[Idx].cIsMaxSkill;
	}

	public string GetAddAuraRange(int Idx) {
		return _Data.Data[Idx].cAddAuraRange;
	}

	public string GetAddAttRate(int Idx) {
		return _Data.Data[Idx].cAddAttRate;
	}

	public string GetAddAttSpeedRate(int Idx) {
		return _Data.Data[Idx].cAddAttSpeedRate;
	}

	public string GetHolyFreeze(int Idx) {
		return _Data.Data[Idx].cHolyFreeze;
	}

	public string GetSkillPointRequire(int Idx) {
		return _Data.Data[Idx].cSkillPointRequire;
	}

	public string GetSkillRange(int Idx) {
		return _Data.Data[Idx].cSkillRange;
	}

	public string GetSkillAttack(int Idx) {
		return _Data.Data[Idx].cSkillAttack;
	}

	public string GetSkillGage(int Idx) {
		return _Data.Data[Idx].cSkillGage;
	}

	public string GetHoldTime(int Idx) {
		return _Data.Data[Idx].cHoldTime;
	}

	public string GetDescE(int Idx) {
		return _Data.Data[Idx].cDescE;
	}

	public string GetDescK(int Idx) {
		return _Data.Data[Idx].cDescK;
	}

	public string GetDescC(int Idx) {
		return _Data.Data[Idx].cDescC;
	}

	public string GetDescJ(int Idx) {
		return _Data.Data[Idx].cDescJ;
	}

	public string GetDescS(int Idx) {
		return _Data.Data[Idx].cDescS;
	}

}
