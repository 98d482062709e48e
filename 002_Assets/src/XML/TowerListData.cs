/*
 * Defines the tower table's XML shape: a Data root whose Fields element holds DataSet rows, kept
 * in a private list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRootAttribute("Data")]
public class TowerListData 
{
	List<TowerListDataSetEntity> _Row = new List<TowerListDataSetEntity>();

	[XmlArrayAttribute("Fields"), XmlArrayItemAttribute("DataSet")]
	public TowerListDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<TowerListDataSetEntity> (value);
		}
	}
}
