/*
 * Loads the stage select screen's text from an XML asset. Each row is keyed by an Index string and
 * has columns for five languages. XmlSerializer fills TextStageSelectData from Data, Fields and
 * DataSet elements, and TextStageSelect.Load keeps it in _Data for the getters. Load must have
 * succeeded before any getter runs.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRootAttribute("Data")]
public class TextStageSelectData 
{
	List<TextStageSelectDataSetEntity> _Row = new List<TextStageSelectDataSetEntity>();

	/// <summary>
	/// Reading Data copies the row list to a new array each time. Setting it copies the array into
	/// a new list.
	/// </summary>
	[XmlArrayAttribute("Fields"), XmlArrayItemAttribute("DataSet")]
	public TextStageSelectDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<TextStageSelectDataSetEntity> (value);
		}
	}
}

[XmlRootAttribute("DataSet")]
public class TextStageSelectDataSetEntity {
	/// <summary>
	/// The Index attribute is kept as a string and is separate from the Idx position that the
	/// getters take.
	/// </summary>
	string _Index;
	string _Ko;
	string _En;
	string _Ch;
	string _Jp;
	string _Sp;

	[XmlAttributeAttribute ("Index")]
	public string cIndex{
		get { return _Index; }
		set { _Index = value; }
	}

	[XmlAttributeAttribute ("Ko")]
	public string cKo{
		get { return _Ko; }
		set { _Ko = value; }
	}

	[XmlAttributeAttribute ("En")]
	public string cEn{
		get { return _En; }
		set { _En = value; }
	}

	[XmlAttributeAttribute ("Ch")]
	public string cCh{
		get { return _Ch; }
		set { _Ch = value; }
	}

	[XmlAttributeAttribute ("Jp")]
	public string cJp{
		get { return _Jp; }
		set { _Jp = value; }
	}

	[XmlAttributeAttribute ("Sp")]
	public string cSp{
		get { return _Sp; }
		set { _Sp = value; }
	}
}

public class TextStageSelect
{
	/// <summary>
	/// Left null, it is loaded from XML/TextStageSelect in Resources when Load runs.
	/// </summary>
	public TextAsset _XMLData;
	public TextStageSelectData _Data;
	
	public TextStageSelect() {
	}

    /// <summary>
    /// A missing asset logs an error and returns early, so _Data keeps its previous value, which is
    /// null if Load never succeeded.
    /// </summary>
    public void Load() {
		if ( null == _XMLData ) {
			_XMLData = Resources.Load("XML/TextStageSelect") as TextAsset;
		}
		
		if ( null == _XMLData ) {
			Debug.LogError(System.String.Format("{0}","Resources.Load(XML/TextStageSelect) XML Load Failed!!"));
			return ;
		}

		string xmlString = _XMLData.text;
        
		XmlSerializer serializer = new XmlSerializer(typeof(TextStageSelectData));
		StringReader reader = new StringReader(xmlString);
		
		_Data = serializer.Deserialize(reader) as TextStageSelectData;
    }

	public int GetSize() {
		return _Data.Data.Length;
	}
	
	public TextStageSelectDataSetEntity[] GetArray() {
		return _Data.Data;
	}
	
	public TextStageSelectDataSetEntity Get(int Idx) {
		return _Data.Data[Idx];
	}

	/// <summary>
	/// Returns the row's Index attribute text, not its position. For example, GetIndex(0) gives
	/// whatever the first DataSet's Index says.
	/// </summary>
	public string GetIndex(int Idx) {
		return _Data.Data[Idx].cIndex;
	}

	public string GetKo(int Idx) {
		return _Data.Data[Idx].cKo;
	}

	public string GetEn(int Idx) {
		return _Data.Data[Idx].cEn;
	}

	public string GetCh(int Idx) {
		return _Data.Data[Idx].cCh;
	}

	public string GetJp(int Idx) {
		return _Data.Data[Idx].cJp;
	}

	public string GetSp(int Idx) {
		return _Data.Data[Idx].cSp;
	}

}
