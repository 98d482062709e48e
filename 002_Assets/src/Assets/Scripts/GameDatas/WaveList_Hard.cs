/*
 * Loads the Hard wave table from an XML text asset and exposes its rows, and each row's string
 * fields, by index. Load must succeed before any getter is used, because every getter reads
 * through _Data.Data.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class WaveList_Hard
{
    /// <summary>
    /// Can be assigned beforehand; Load only falls back to the Resources path when it is still
    /// null.
    /// </summary>
    public TextAsset _XMLData;
    public WaveList_HardData _Data;

    public WaveList_Hard()
    {
    }

	/// <summary>
	/// On a missing asset it logs and returns, leaving _Data as it was, which is null if no earlier
	/// Load succeeded. Malformed XML makes Deserialize throw instead.
	/// </summary>
	public void Load()
    {
        if (null == _XMLData)
        {
            _XMLData = Resources.Load("XML/WaveList_Hard") as TextAsset;
        }

        if (null == _XMLData)
        {
            Debug.LogError("Resources.Load(XML/WaveList_Hard) XML Load Failed!!");
            return;
        }

        string xmlString = _XMLData.text;

        XmlSerializer serializer = new XmlSerializer(typeof(WaveList_HardData));

        StringReader reader = new StringReader(xmlString);

        _Data = serializer.Deserialize( reader ) as WaveList_HardData;
    }

	public int GetSize()
    {
		return _Data.Data.Length;
    }

	public WaveList_HardDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Idx is zero-based; outside 0 to GetSize()-1 the array access throws
	/// IndexOutOfRangeException.
	/// </summary>
	public WaveList_HardDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	/// <summary>
	/// Each getter returns the raw attribute text, or null when the row had no such attribute;
	/// parsing is left to the caller.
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

	/// <summary>
	/// Mob, Count and Interval come as three numbered groups, each read by its matching getter.
	/// </summary>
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
		return _Data.Data[Idx].cInterval3;
	}

}
