/*
 * Reads main menu text, one row per target object with a column for each of five languages, from
 * an XML asset. XmlSerializer maps the Data, Fields and DataSet elements onto TextMainMenuData,
 * and TextMainMenu.Load stores it so the getters can index rows. None of the getters checks that
 * Load ran, so a null _Data makes them throw.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRootAttribute("Data")]
public class TextMainMenuData 
{
	/// <summary>
	/// Stays an empty list if the XML has no Fields element, giving a size of 0.
	/// </summary>
	List<TextMainMenuDataSetEntity> _Row = new List<TextMainMenuDataSetEntity>();

	/// <summary>
	/// Every read returns a new array built from _Row, so edits to that array are not kept.
	/// </summary>
	[XmlArrayAttribute("Fields"), XmlArrayItemAttribute("DataSet")]
	public TextMainMenuDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<TextMainMenuDataSetEntity> (value);
		}
	}
}

[XmlRootAttribute("DataSet")]
public class TextMainMenuDataSetEntity {
	/// <summary>
	/// Holds attribute text as given in the XML, or null where an attribute is absent.
	/// </summary>
	string _TargetObject;
	string _Ko;
	string _En;
	string _Ch;
	string _Jp;
	string _Sp;

	[XmlAttributeAttribute ("TargetObject")]
	public string cTargetObject{
		get { return _TargetObject; }
		set { _TargetObject = value; }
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

public class TextMainMenu
{
	/// <summary>
	/// If still null when Load runs, it is filled from Resources path XML/TextMainMenu.
	/// </summary>
	public TextAsset _XMLData;
	public TextMainMenuData _Data;
	
	public TextMainMenu() {
	}

    /// <summary>
    /// Logs an error and leaves _Data unchanged when no asset can be found. Malformed XML throws
    /// from Deserialize instead.
    /// </summary>
    public void Load() {
		if ( null == _XMLData ) {
			_XMLData = Resources.Load("XML/TextMainMenu") as TextAsset;
		}
		
		if ( null == _XMLData ) {
			Debug.LogError(System.String.Format("{0}","Resources.Load(XML/TextMainMenu) XML Load Failed!!"));
			return ;
		}

		string xmlString = _XMLData.text;
        
		XmlSerializer serializer = new XmlSerializer(typeof(TextMainMenuData));
		StringReader reader = new StringReader(xmlString);
		
		_Data = serializer.Deserialize(reader) as TextMainMenuData;
    }

	public int GetSize() {
		return _Data.Data.Length;
	}
	
	public TextMainMenuDataSetEntity[] GetArray() {
		return _Data.Data;
	}
	
	/// <summary>
	/// Every call rebuilds the row array, so looping with Get costs one full copy per row.
	/// </summary>
	public TextMainMenuDataSetEntity Get(int Idx) {
		return _Data.Data[Idx];
	}

	public string GetTargetObject(int Idx) {
		return _Data.Data[Idx].cTargetObject;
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
