/*
 * Holds one wave row of the Hard table as it appears in XML: every value is an attribute on a
 * single element, read into a string property whose attribute name is the property name without
 * its leading c. No value is parsed or checked here, so numbers stay text and an attribute missing
 * from the element leaves its property null.
 */
using System.Xml.Serialization;

/// <summary>
/// XmlRoot only names the element when this type is serialized on its own; inside a collection the
/// item name set by the container is used instead.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class WaveList_HardDataSetEntity
{
    /// <summary>
    /// Backing fields for the properties below, one per attribute; each starts null.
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

    /// <summary>
    /// Mob, Count and Interval repeat as three numbered sets, and each set is stored in its own
    /// trio of fields.
    /// </summary>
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
    /// XmlSerializer calls the setter while reading and the getter while writing, so changing the
    /// attribute argument breaks matching with existing XML even if the property name stays the
    /// same.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Episode")]
    public string cEpisode
    {
        get
        {
            return this._Episode;
        }
        set
        {
            this._Episode = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Stage")]
    public string cStage
    {
        get
        {
            return this._Stage;
        }
        set
        {
            this._Stage = value;
        }
    }

    /// <summary>
    /// Episode, Stage and Wave are kept as strings, so any ordering done on them as text puts "10"
    /// before "9".
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Wave")]
    public string cWave
    {
        get
        {
            return this._Wave;
        }
        set
        {
            this._Wave = value;
        }
    }

    /// <summary>
    /// The factor attributes pass through verbatim: text such as 1.5 stays the string "1.5" until a
    /// caller converts it.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("HPFactor")]
    public string cHPFactor
    {
        get
        {
            return this._HPFactor;
        }
        set
        {
            this._HPFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("SpeedFactor")]
    public string cSpeedFactor
    {
        get
        {
            return this._SpeedFactor;
        }
        set
        {
            this._SpeedFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("MPFactor")]
    public string cMPFactor
    {
        get
        {
            return this._MPFactor;
        }
        set
        {
            this._MPFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("ElecResistFactor")]
    public string cElecResistFactor
    {
        get
        {
            return this._ElecResistFactor;
        }
        set
        {
            this._ElecResistFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("IceResistFactor")]
    public string cIceResistFactor
    {
        get
        {
            return this._IceResistFactor;
        }
        set
        {
            this._IceResistFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("FireResistFactor")]
    public string cFireResistFactor
    {
        get
        {
            return this._FireResistFactor;
        }
        set
        {
            this._FireResistFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("WindResistFactor")]
    public string cWindResistFactor
    {
        get
        {
            return this._WindResistFactor;
        }
        set
        {
            this._WindResistFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("ExpFactor")]
    public string cExpFactor
    {
        get
        {
            return this._ExpFactor;
        }
        set
        {
            this._ExpFactor = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("SkillGageFactor")]
    public string cSkillGageFactor
    {
        get
        {
            return this._SkillGageFactor;
        }
        set
        {
            this._SkillGageFactor = value;
        }
    }

    /// <summary>
    /// Mob1, Count1 and Interval1 belong together only by their shared digit; the class ties them
    /// to nothing else.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Mob1")]
    public string cMob1
    {
        get
        {
            return this._Mob1;
        }
        set
        {
            this._Mob1 = value;
        }
    }

    /// <summary>
    /// Count1 is text as well; an empty attribute gives an empty string, while a missing one gives
    /// null.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Count1")]
    public string cCount1
    {
        get
        {
            return this._Count1;
        }
        set
        {
            this._Count1 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Interval1")]
    public string cInterval1
    {
        get
        {
            return this._Interval1;
        }
        set
        {
            this._Interval1 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Mob2")]
    public string cMob2
    {
        get
        {
            return this._Mob2;
        }
        set
        {
            this._Mob2 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Count2")]
    public string cCount2
    {
        get
        {
            return this._Count2;
        }
        set
        {
            this._Count2 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Interval2")]
    public string cInterval2
    {
        get
        {
            return this._Interval2;
        }
        set
        {
            this._Interval2 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Mob3")]
    public string cMob3
    {
        get
        {
            return this._Mob3;
        }
        set
        {
            this._Mob3 = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("Count3")]
    public string cCount3
    {
        get
        {
            return this._Count3;
        }
        set
        {
            this._Count3 = value;
        }
    }

    /// <summary>
    /// Last attribute of the row; a new column needs a backing field, a property with its own
    /// attribute name, and a getter in WaveList_Hard to read it by index.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Interval3")]
    public string cInterval3
    {
        get
        {
            return this._Interval3;
        }
        set
        {
            this._Interval3 = value;
        }
    }
}
