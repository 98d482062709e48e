/*
 * Declares the deserialization root for the hard wave table, using the same Fields and DataSet
 * layout as WaveListData. It holds the rows in a list and copies them out as a new array on every
 * read of Data.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
/////////////////////////////////////////////////////////////////////////////////////////////////
    #region XmlSerializer Generator
	[System.Xml.Serialization.XmlRoot("Data")]
    public class WaveList_HardData
    {
	  private System.Collections.Generic.List<WaveList_HardDataSetEntity> _Row = new System.Collections.Generic.List<WaveList_HardDataSetEntity>();
        public WaveList_HardData() {
		}
	    #region PublicProperties
        [System.Xml.Serialization.XmlArrayItem("DataSet")]
		[System.Xml.Serialization.XmlArray("Fields")]
	    public WaveList_HardDataSetEntity[] Data {	
		    get {
                return this._Row.ToArray();
            }
            set {
                // Copies the incoming array into a new list; a null value throws
                // ArgumentNullException.
                this._Row = new List<WaveList_HardDataSetEntity>(value);
            }
        }
        #endregion
	}
	#endregion
