/*
 * Reads the wave table from an XML text asset and returns each column of each row by index.
 * WaveListData is the root that XmlSerializer fills: it reads a Data element, finds the DataSet
 * elements inside its Fields element, builds a WaveListDataSetEntity for each, and passes the
 * array to the Data setter, which copies it into a list. WaveList.Load must run first. Every
 * WaveList getter then goes through WaveListData.Data, whose getter builds a new array from that
 * list on each call. All columns stay strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
/////////////////////////////////////////////////////////////////////////////////////////////////
    #region XmlSerializer Generator
	[System.Xml.Serialization.XmlRoot("Data")]
    public class WaveListData
    {
	  /// <summary>
	  /// Initialized so that a new instance reports an empty Data array, rather than failing,
	  /// before the setter has run.
	  /// </summary>
	  private System.Collections.Generic.List<WaveListDataSetEntity> _Row = new System.Collections.Generic.List<WaveListDataSetEntity>();
        public WaveListData() {
		}
	    #region PublicProperties
        /// <summary>
        /// Together these two attributes give the layout Data, then Fields, then one DataSet
        /// element per row. A DataSet element placed directly under Data, outside Fields, is not
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("DataSet")]
		[System.Xml.Serialization.XmlArray("Fields")]
	    public WaveListDataSetEntity[] Data {	
		    get {
                // ToArray allocates a new array on every call, so writing into a returned array
                // does not change the stored rows. The row objects themselves are shared, so
                // setting one of their properties does change them. With 40 rows, each read copies
                // 40 references.
                return this._Row.ToArray();
            }
            set {
                // The list is rebuilt from the incoming array, so the caller's array is not kept.
                // A null value makes the List constructor throw ArgumentNullException.
                this._Row = new List<WaveListDataSetEntity>(value);
            }
        }
        #endregion
	}
	#endregion
    #region XmlSerializer Generator
	/// <summary>
	/// This root name applies only when a row is serialized on its own. Inside WaveListData, the
	/// element name comes from XmlArrayItem, which is also DataSet.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("DataSet")]
    public class WaveListDataSetEntity
    {
		/// <summary>
		/// One string per XML attribute, each null until it is set.
		/// </summary>
		private string _Episode;
		private string _Stage;
		private string _Wave;
		private string _HPFactor;
		private string _SpeedFactor;
		private string _MPFactor;
		private string _ElecResistFactor;
		private string _IceResistFactor;
		private string _FireResistFactor;
		private string _WindResistFactor;
		private string _ExpFactor;
		private string _SkillGageFactor;
		private string _Mob1;
		private string _Count1;
		private string _Interval1;
		private string _Mob2;
		private string _Count2;
		private string _Interval2;
		private string _Mob3;
		private string _Count3;
		private string _Interval3;
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create each row.
        /// </summary>
        public WaveListDataSetEntity() {
		}

		/// <summary>
		/// Episode, Stage and Wave are separate text columns. Nothing here requires any combination
		/// of them to be unique, so duplicate rows are all kept in file order.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Episode")]
        public string cEpisode {
            get { return this._Episode; }
            set { this._Episode = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Stage")]
        public string cStage {
            get { return this._Stage; }
            set { this._Stage = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Wave")]
        public string cWave {
            get { return this._Wave; }
            set { this._Wave = value; }
        }
		
		/// <summary>
		/// The factor columns are stored as written: a value written as 1.5 comes back as the
		/// string "1.5", and parsing it, including its number format, is up to the caller.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("HPFactor")]
        public string cHPFactor {
            get { return this._HPFactor; }
            set { this._HPFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("SpeedFactor")]
        public string cSpeedFactor {
            get { return this._SpeedFactor; }
            set { this._SpeedFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("MPFactor")]
        public string cMPFactor {
            get { return this._MPFactor; }
            set { this._MPFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ElecResistFactor")]
        public string cElecResistFactor {
            get { return this._ElecResistFactor; }
            set { this._ElecResistFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("IceResistFactor")]
        public string cIceResistFactor {
            get { return this._IceResistFactor; }
            set { this._IceResistFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("FireResistFactor")]
        public string cFireResistFactor {
            get { return this._FireResistFactor; }
            set { this._FireResistFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("WindResistFactor")]
        public string cWindResistFactor {
            get { return this._WindResistFactor; }
            set { this._WindResistFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ExpFactor")]
        public string cExpFactor {
            get { return this._ExpFactor; }
            set { this._ExpFactor = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("SkillGageFactor")]
        public string cSkillGageFactor {
            get { return this._SkillGageFactor; }
            set { this._SkillGageFactor = value; }
        }
		
		/// <summary>
		/// Mob, Count and Interval come in three numbered groups of independent attributes. A row
		/// may fill the first group and omit the others, leaving those properties null.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Mob1")]
        public string cMob1 {
            get { return this._Mob1; }
            set { this._Mob1 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Count1")]
        public string cCount1 {
            get { return this._Count1; }
            set { this._Count1 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Interval1")]
        public string cInterval1 {
            get { return this._Interval1; }
            set { this._Interval1 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Mob2")]
        public string cMob2 {
            get { return this._Mob2; }
            set { this._Mob2 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Count2")]
        public string cCount2 {
            get { return this._Count2; }
            set { this._Count2 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Interval2")]
        public string cInterval2 {
            get { return this._Interval2; }
            set { this._Interval2 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Mob3")]
        public string cMob3 {
            get { return this._Mob3; }
            set { this._Mob3 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Count3")]
        public string cCount3 {
            get { return this._Count3; }
            set { this._Count3 = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Interval3")]
        public string cInterval3 {
            get { return this._Interval3; }
            set { this._Interval3 = value; }
        }
	}
	#endregion
/// <summary>
/// Works like TowerList for the wave table: optionally assign _XMLData, call Load, then read rows
/// by index.
/// </summary>
public class WaveList
{
    public TextAsset _XMLData = null;
    public WaveListData _Data = null;
	
    public void  Load() {
        // An asset assigned beforehand takes priority; otherwise the path is resolved under a
        // Resources folder with the extension omitted.
        if(null == _XMLData) {
            _XMLData = Resources.Load("XML/WaveList") as TextAsset;
        }
		
        // A failed lookup logs an error and leaves _Data untouched, which means null on a first
        // attempt.
        if(null == _XMLData) {
            Debug.LogError("Resources.Load(XML/WaveList) XML Load Failed!!"); 
            return;
        }

        string XMLdata          = _XMLData.text;	
        // Malformed XML, or a root element other than Data, makes Deserialize throw instead of
        // returning null.
        XmlSerializer FromXML   = new XmlSerializer(typeof(WaveListData));
        StringReader Reader     = new StringReader(XMLdata);
		
        _Data                   = FromXML.Deserialize(Reader) as WaveListData;
    } 

	/// <summary>
	/// Because Data copies the list, even this count allocates an array holding every row.
	/// </summary>
	public int GetSize()
	{
		return _Data.Data.Length;
	}

	/// <summary>
	/// Returns a new copy on each call, so the caller can reorder or clear it without affecting
	/// later reads.
	/// </summary>
	public WaveListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// There is no bounds check: an Idx outside 0 to GetSize minus 1 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public WaveListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}
	
	/// <summary>
	/// Each column getter copies the full row list before indexing, so reading all 21 columns of
	/// one row this way makes 21 copies. Calling Get(Idx) once and reading its properties avoids
	/// that.
	/// </summary>
	public string GetEpisode( int Idx )
	{
		return _Data.Data[Idx].cEpisode;
	}

	public string GetStage( int Idx )
	{
		return _Data.Data[Idx].cStage;
	}

	public string GetWave( int Idx )
	{
		return _Data.Data[Idx].cWave;
	}

	public string GetHPFactor( int Idx )
	{
		return _Data.Data[Idx].cHPFactor;
	}

	public string GetSpeedFactor( int Idx )
	{
		return _Data.Data[Idx].cSpeedFactor;
	}

	public string GetMPFactor( int Idx )
	{
		return _Data.Data[Idx].cMPFactor;
	}

	public string GetElecResistFactor( int Idx )
	{
		return _Data.Data[Idx].cElecResistFactor;
	}

	public string GetIceResistFactor( int Idx )
	{
		return _Data.Data[Idx].cIceResistFactor;
	}

	public string GetFireResistFactor( int Idx )
	{
		return _Data.Data[Idx].cFireResistFactor;
	}

	public string GetWindResistFactor( int Idx )
	{
		return _Data.Data[Idx].cWindResistFactor;
	}

	public string GetExpFactor( int Idx )
	{
		return _Data.Data[Idx].cExpFactor;
	}

	public string GetSkillGageFactor( int Idx )
	{
		return _Data.Data[Idx].cSkillGageFactor;
	}

	public string GetMob1( int Idx )
	{
		return _Data.Data[Idx].cMob1;
	}

	public string GetCount1( int Idx )
	{
		return _Data.Data[Idx].cCount1;
	}

	public string GetInterval1( int Idx )
	{
		return _Data.Data[Idx].cInterval1;
	}

	public string GetMob2( int Idx )
	{
		return _Data.Data[Idx].cMob2;
	}

	public string GetCount2( int Idx )
	{
		return _Data.Data[Idx].cCount2;
	}

	public string GetInterval2( int Idx )
	{
		return _Data.Data[Idx].cInterval2;
	}

	public string GetMob3( int Idx )
	{
		return _Data.Data[Idx].cMob3;
	}

	public string GetCount3( int Idx )
	{
		return _Data.Data[Idx].cCount3;
	}

	public string GetInterval3( int Idx )
	{
		// Returns null when the row's element has no Interval3 attribute.
		return _Data.Data[Idx].cInterval3;
	}

}
