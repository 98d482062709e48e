/*
 * Loads the stage table from an XML text asset and gives indexed access to its rows. XmlSerializer
 * turns a Data root holding a Fields element of DataSet elements into a StageListData, and
 * StageList.Load stores that in _Data. Every accessor then reads _Data.Data[Idx], so Load must
 * succeed before any of them is called. Every column is kept as a string, so gate HP, levels and
 * ranks are parsed by callers.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expected XML shape is &lt;Data&gt;&lt;Fields&gt;&lt;DataSet
/// .../&gt;...&lt;/Fields&gt;&lt;/Data&gt;.
/// </summary>
[XmlRootAttribute("Data")]
public class StageListData 
{
	/// <summary>
	/// If the serializer never assigns Data, this initializer leaves an empty list and GetSize
	/// returns 0.
	/// </summary>
	List<StageListDataSetEntity> _Row = new List<StageListDataSetEntity>();

	/// <summary>
	/// The getter builds a new array from _Row on every read, so writing into a returned array
	/// leaves the stored rows unchanged. The setter copies the incoming array into a fresh list.
	/// </summary>
	[XmlArrayAttribute("Fields"), XmlArrayItemAttribute("DataSet")]
	public StageListDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<StageListDataSetEntity> (value);
		}
	}
}

/// <summary>
/// This root name applies only when an entity is serialized on its own. Inside StageListData, the
/// element name comes from XmlArrayItemAttribute.
/// </summary>
[XmlRootAttribute("DataSet")]
public class StageListDataSetEntity {
	/// <summary>
	/// Each field holds the raw text of one attribute of a DataSet element, and stays null if the
	/// XML omits that attribute.
	/// </summary>
	string _ID;
	string _Episode;
	string _Stage;
	string _NormalGateHP;
	string _HardGateHP;
	string _HellGateHP;
	string _NormalRemindMinLv;
	string _NormalRemindMaxLv;
	string _HardRemindMinLv;
	string _HardRemindMaxLv;
	string _HardReqRank;
	string _HellRemidMinLv;
	string _HellRemindMaxLv;
	string _HellReqRank;
	string _HellOpenMsgE;
	string _HellOpenMsgK;
	string _HellOpenMsgC;
	string _HellOpenMsgJ;
	string _HellOpenMsgS;

	[XmlAttributeAttribute ("ID")]
	public string cID{
		get { return _ID; }
		set { _ID = value; }
	}

	[XmlAttributeAttribute ("Episode")]
	public string cEpisode{
		get { return _Episode; }
		set { _Episode = value; }
	}

	[XmlAttributeAttribute ("Stage")]
	public string cStage{
		get { return _Stage; }
		set { _Stage = value; }
	}

	[XmlAttributeAttribute ("NormalGateHP")]
	public string cNormalGateHP{
		get { return _NormalGateHP; }
		set { _NormalGateHP = value; }
	}

	[XmlAttributeAttribute ("HardGateHP")]
	public string cHardGateHP{
		get { return _HardGateHP; }
		set { _HardGateHP = value; }
	}

	[XmlAttributeAttribute ("HellGateHP")]
	public string cHellGateHP{
		get { return _HellGateHP; }
		set { _HellGateHP = value; }
	}

	[XmlAttributeAttribute ("NormalRemindMinLv")]
	public string cNormalRemindMinLv{
		get { return _NormalRemindMinLv; }
		set { _NormalRemindMinLv = value; }
	}

	[XmlAttributeAttribute ("NormalRemindMaxLv")]
	public string cNormalRemindMaxLv{
		get { return _NormalRemindMaxLv; }
		set { _NormalRemindMaxLv = value; }
	}

	[XmlAttributeAttribute ("HardRemindMinLv")]
	public string cHardRemindMinLv{
		get { return _HardRemindMinLv; }
		set { _HardRemindMinLv = value; }
	}

	[XmlAttributeAttribute ("HardRemindMaxLv")]
	public string cHardRemindMaxLv{
		get { return _HardRemindMaxLv; }
		set { _HardRemindMaxLv = value; }
	}

	[XmlAttributeAttribute ("HardReqRank")]
	public string cHardReqRank{
		get { return _HardReqRank; }
		set { _HardReqRank = value; }
	}

	/// <summary>
	/// The attribute name must match the XML exactly as spelled here, or the value stays null.
	/// </summary>
	[XmlAttributeAttribute ("HellRemidMinLv")]
	public string cHellRemidMinLv{
		get { return _HellRemidMinLv; }
		set { _HellRemidMinLv = value; }
	}

	[XmlAttributeAttribute ("HellRemindMaxLv")]
	public string cHellRemindMaxLv{
		get { return _HellRemindMaxLv; }
		set { _HellRemindMaxLv = value; }
	}

	[XmlAttributeAttribute ("HellReqRank")]
	public string cHellReqRank{
		get { return _HellReqRank; }
		set { _HellReqRank = value; }
	}

	[XmlAttributeAttribute ("HellOpenMsgE")]
	public string cHellOpenMsgE{
		get { return _HellOpenMsgE; }
		set { _HellOpenMsgE = value; }
	}

	[XmlAttributeAttribute ("HellOpenMsgK")]
	public string cHellOpenMsgK{
		get { return _HellOpenMsgK; }
		set { _HellOpenMsgK = value; }
	}

	[XmlAttributeAttribute ("HellOpenMsgC")]
	public string cHellOpenMsgC{
		get { return _HellOpenMsgC; }
		set { _HellOpenMsgC = value; }
	}

	[XmlAttributeAttribute ("HellOpenMsgJ")]
	public string cHellOpenMsgJ{
		get { return _HellOpenMsgJ; }
		set { _HellOpenMsgJ = value; }
	}

	[XmlAttributeAttribute ("HellOpenMsgS")]
	public string cHellOpenMsgS{
		get { return _HellOpenMsgS; }
		set { _HellOpenMsgS = value; }
	}
}

public class StageList
{
	/// <summary>
	/// Can be assigned before Load to read another asset. If left null, Load fetches XML/StageList
	/// from Resources.
	/// </summary>
	public TextAsset _XMLData;
	public StageListData _Data;
	
	public StageList() {
	}

    /// <summary>
    /// Replaces _Data with the deserialized table. If no asset is found, it logs an error and
    /// returns without touching _Data, so a failed first Load leaves _Data null. Malformed XML
    /// makes Deserialize throw InvalidOperationException.
    /// </summary>
    public void Load() {
		if ( null == _XMLData ) {
			_XMLData = Resources.Load("XML/StageList") as TextAsset;
		}
		
		if ( null == _XMLData ) {
			Debug.LogError(System.String.Format("{0}","Resources.Load(XML/StageList) XML Load Failed!!"));
			return ;
		}

		string xmlString = _XMLData.text;
        
		XmlSerializer serializer = new XmlSerializer(typeof(StageListData));
		StringReader reader = new StringReader(xmlString);
		
		// The as cast yields null rather than throwing if the result is not a StageListData.
		_Data = serializer.Deserialize(reader) as StageListData;
    }

	/// <summary>
	/// Returns the row count. With two DataSet elements this gives 2, so the valid indexes are 0
	/// and 1.
	/// </summary>
	public int GetSize() {
		return _Data.Data.Length;
	}
	
	/// <summary>
	/// Returns a fresh array, but the entity objects in it are the same ones held in _Data.
	/// </summary>
	public StageListDataSetEntity[] GetArray() {
		return _Data.Data;
	}
	
	/// <summary>
	/// An Idx outside 0 to GetSize()-1 throws IndexOutOfRangeException. This method and each getter
	/// below copy the whole row array before indexing.
	/// </summary>
	public StageListDataSetEntity Get(int Idx) {
		return _Data.Data[Idx];
	}

	public string GetID(int Idx) {
		return _Data.Data[Idx].cID;
	}

	public string GetEpisode(int Idx) {
		return _Data.Data[Idx].cEpisode;
	}

	public string GetStage(int Idx) {
		return _Data.Data[Idx].cStage;
	}

	public string GetNormalGateHP(int Idx) {
		return _Data.Data[Idx].cNormalGateHP;
	}

	public string GetHardGateHP(int Idx) {
		return _Data.Data[Idx].cHardGateHP;
	}

	public string GetHellGateHP(int Idx) {
		return _Data.Data[Idx].cHellGateHP;
	}

	public string GetNormalRemindMinLv(int Idx) {
		return _Data.Data[Idx].cNormalRemindMinLv;
	}

	public string GetNormalRemindMaxLv(int Idx) {
		return _Data.Data[Idx].cNormalRemindMaxLv;
	}

	public string GetHardRemindMinLv(int Idx) {
		return _Data.Data[Idx].cHardRemindMinLv;
	}

	public string GetHardRemindMaxLv(int Idx) {
		return _Data.Data[Idx].cHardRemindMaxLv;
	}

	public string GetHardReqRank(int Idx) {
		return _Data.Data[Idx].cHardReqRank;
	}

	public string GetHellRemidMinLv(int Idx) {
		return _Data.Data[Idx].cHellRemidMinLv;
	}

	public string GetHellRemindMaxLv(int Idx) {
		return _Data.Data[Idx].cHellRemindMaxLv;
	}

	public string GetHellReqRank(int Idx) {
		return _Data.Data[Idx].cHellReqRank;
	}

	public string GetHellOpenMsgE(int Idx) {
		return _Data.Data[Idx].cHellOpenMsgE;
	}

	public string GetHellOpenMsgK(int Idx) {
		return _Data.Data[Idx].cHellOpenMsgK;
	}

	public string GetHellOpenMsgC(int Idx) {
		return _Data.Data[Idx].cHellOpenMsgC;
	}

	public string GetHellOpenMsgJ(int Idx) {
		return _Data.Data[Idx].cHellOpenMsgJ;
	}

	public string GetHellOpenMsgS(int Idx) {
		return _Data.Data[Idx].cHellOpenMsgS;
	}

}
